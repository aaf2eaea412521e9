/*
 * Plays a mission scene step by step as a player would: tap the phone, tap the map, walk into the
 * marked building, then send stairs and tools to the timer object, reading the static flags of
 * timer, Tutoria, ReachPoint and the movers between steps. Those flags outlive a scene, so the
 * last test checks that loading resets them. Visits follows a car or walker by its distance to its
 * route points.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MissionTests
{
	static readonly string[] PhoneHides = { "Character-Platformer-01-Red", "joystick", "colliders", "map", "MiniCam", "Sphere" };

	[Fact]
	public void TappingThePhoneShowsThePlayAndHidesThePhone()
	{
		Load(2);
		Assert.All(PhoneHides, name => Assert.False(O(name).activeSelf));
		Assert.Equal(3, C<BoxCollider>("Silly_Phone").size.x);
		Tap("Phone.2");
		Assert.All(PhoneHides, name => Assert.True(O(name).activeSelf));
		Assert.False(O("Phone").activeSelf || O("Silly_Phone").activeSelf || C<tk2dButton>("Phone.2").enabled);
		Assert.True(switching_camera.tapped && Tutoria.phonetaped);
	}

	[Fact]
	public void BackLoadsTheMainMenuBeforeAndAfterThePhone()
	{
		Load(2);
		Tap("Back");
		Assert.Equal(0, Application.loadedLevel);
		Load(2);
		Tap("Phone.2");
		Tap("Back");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheMissionTextIsRandomOrTheHospitalsAndHidesOnceThePhoneIsTapped()
	{
		string[] messages = { "High Voltage lost in School.", "Store is seeking electric assist.", "House grid station has tripped." };
		Load(2);
		// Without Hospital the text is drawn at random from these three; Hospital 1 fixes it to
		// the fuse message.
		Assert.Contains(C<Text>("failuretext").text, messages);
		Load(2, ("Hospital", 1));
		Assert.Equal("Fuse has damaged in Hospital.", C<Text>("failuretext").text);
		Tap("Phone.2");
		// The unnamed tap is the map tap, as in Reach, and it hides the mission text.
		Tap();
		Assert.False(O("failuretext").activeSelf);
	}

	[Fact]
	public void TutorialHintsFollowPhoneMapAndPoint()
	{
		Load(1);
		Tap("Phone.2");
		Wait(Step);
		Assert.Equal(0, Scale("hand").x);
		Assert.True(O("maptext").activeSelf);
		Tap();
		Assert.False(O("phonetext").activeSelf || O("maptext").activeSelf);
		Assert.True(O("pointtext").activeSelf && O("redzone").activeSelf);
		Walk(Target);
		Assert.False(O("pointtext").activeSelf || O("redzone").activeSelf);
	}

	[Fact]
	public void TheMapMarksOneTargetAndShrinksOnATap()
	{
		Load(2, ("Hat", 1), ("Driver", 1));
		var target = O("target" + ReachPoint.number);
		Assert.Same(target, Target);
		Assert.Single(C<ReachPoint>("map").array, t => t.activeSelf);
		// The capsule marks the target at its x and z, held at y -12 and scaled to 10.
		Near(new Vector3(target.transform.position.x, -12, target.transform.position.z), Pos("capsule"));
		Assert.Equal(10, Scale("capsule").x);
		Assert.True(O("player driver").activeSelf && O("player hat").activeSelf);
		Tap("Phone.2");
		Assert.Equal(1, C<Camera>("MiniCam").rect.width);
		Tap();
		var rect = C<Camera>("MiniCam").rect;
		// The minimap fills the width until the map tap, then shrinks to a fifth-size corner at x
		// 0, y 0.6.
		Assert.Equal((0f, 0.6f, 0.2f, 0.2f), (rect.x, rect.y, rect.width, rect.height));
		Assert.True(O("canvas").activeSelf && ReachPoint.clicked && Tutoria.maptaped);
		Assert.Equal(9, Pos("Particles").y);
		Assert.Equal(Pos("Particles"), Pos("sparks"));
		// The arrow's yaw faces the capsule in the horizontal plane.
		Assert.Equal(Quaternion.LookRotation(Pos("capsule") - Pos("playerarrow")).eulerAngles.y, O("playerarrow").transform.eulerAngles.y, 0.1f);
	}

	[Fact]
	public void TheTargetIsNever8Or15AndHospitalForces9()
	{
		// The target is drawn at random on each load, so the check repeats 100 times.
		for (int i = 0; i < 100; i++)
		{
			Load(2);
			Assert.DoesNotContain(ReachPoint.number, new[] { 8, 15 });
		}
		// Hospital overrides the draw and the saved tool: target 9 with the capsule at x -10, and
		// the hammer even with Wrench 0.
		Load(2, ("Hospital", 1), ("Wrench", 0));
		Assert.Equal(9, ReachPoint.number);
		Assert.Equal((O("target9"), -10f), (Target, Pos("capsule").x));
		Assert.True(O("player hammer").activeSelf);
		Assert.False(O("player wrench").activeSelf || O("player driver").activeSelf);
	}

	[Fact]
	public void ArrivingFreezesThePlayerAndBringsOutTheWorker()
	{
		Load(2);
		Tap("Phone.2");
		var target = Target;
		// The walk comes straight after the phone tap, without the map tap.
		Walk(target);
		var player = O("Character-Platformer-01-Red");
		Assert.False(player.GetComponent<Controller3DExample>().enabled || player.GetComponent<BoxCollider>().enabled);
		// The player is parked at this pose whichever target was drawn.
		Near(new Vector3(-30.07f, 1.35f, 54.13f), player.transform.position);
		Near(180, player.transform.eulerAngles.y);
		Assert.True(player.GetComponent<Animator>().enabled && player.GetComponent<Animator>().GetBool("handnomi"));
		Assert.Equal(0, Scale("Sphere").x);
		Assert.False(target.GetComponent<BoxCollider>().enabled);
		Assert.True(Tutoria.pointtaped && C<ScaleBtnEffect>("stairsbutton").enabled);
		Assert.Equal((1f, 0.35f, 0.3f), (Scale("instructions").x, Scale("tips").x, Scale("tips").y));
		Assert.False(O("joystick").activeSelf || O("map").activeSelf);
		Assert.True(O("ladder" + ReachPoint.number).activeSelf && Worker.activeSelf);
		Wait(1.05f);
		Assert.True(Worker.GetComponent<Animator>().GetBool("Run"));
	}

	[Fact]
	public void AnyOtherColliderClearsHandnomi()
	{
		Load(2);
		Tap("Phone.2");
		var target = Target;
		Walk(target);
		// A trigger from a collider other than the player's clears handnomi again.
		EngineHost.Trigger(target, C<Collider>("Silly_Phone"));
		Assert.False(C<Animator>("Character-Platformer-01-Red").GetBool("handnomi"));
	}

	[Fact]
	public void TheWorkerStartsWithTheSavedToolAndHidesTheCrowds()
	{
		Arrive(2, ("Wrench", 1), ("Hat", 1));
		Assert.False(O("people").activeSelf || O("Cars").activeSelf);
		// Each tool pref scales its model in, Wrench to 0.08, Driver to 0.1 and Hospital's hammer
		// to 10, while the others stay at 0.
		Assert.Equal((0.08f, 0f, 0f), (Scale("Wrench").x, Scale("s-driver").x, Scale("hammer").x));
		Assert.True(C<SkinnedMeshRenderer>("cap").enabled);
		Assert.Equal(500, C<Renderer>("Particles").sortingOrder);
		Near(0.6f, Scale("stairsbutton").x);
		Arrive(2, ("Driver", 1));
		Assert.Equal((0f, 0.1f, 0f), (Scale("Wrench").x, Scale("s-driver").x, Scale("hammer").x));
		Arrive(2, ("Hospital", 1), ("Driver", 1));
		Assert.Equal((0f, 0f, 10f), (Scale("Wrench").x, Scale("s-driver").x, Scale("hammer").x));
		Assert.False(C<SkinnedMeshRenderer>("cap").enabled);
		// A hammer that starts hidden is passed over, and the rest of the start still runs.
		Load(2, ("Hospital", 1), ("Hat", 1));
		// Hidden after loading but before Reach, so the arrival start meets an inactive hammer.
		O("hammer").SetActive(false);
		Reach();
		Assert.True(C<SkinnedMeshRenderer>("cap").enabled);
	}

	[Fact]
	public void TheStairsButtonClimbsTheWorkerAndPlacesTheCamera()
	{
		Arrive(2);
		Click("timer", "stairs");
		// The climb has not lifted the worker by 0.9 seconds and ends at y 7.1 by 2.1.
		Wait(0.9f);
		Assert.Equal(0, Worker.transform.position.y);
		Wait(1.2f);
		Assert.Equal(7.1f, Worker.transform.position.y, 0.001f);
		Near(new Vector3(0, -7, -13), Pos("Camera"));
		Near(330, O("Camera").transform.eulerAngles.x);
		// The sparks follow the particles to 0.6 above the light.
		Near(Pos("light") + new Vector3(0, 0.6f, 0), Pos("Particles"));
		Assert.Equal(Pos("Particles"), Pos("sparks"));
	}

	[Fact]
	public void TheToolRepairsTheLampAndCompletesTheMission()
	{
		Arrive(2);
		Click("timer", "tools");
		// handnomi is on about a second after tools and off once the light is on by 8 seconds;
		// completion comes within 2.1 seconds after that.
		Wait(1.05f);
		var anim = Worker.GetComponent<Animator>();
		Assert.True(anim.GetBool("handnomi"));
		Wait(7);
		Assert.True(O("light").activeSelf && C<AudioSource>("switchon").isPlaying && C<ParticleSystem>("Particles").isPlaying);
		Assert.False(anim.GetBool("handnomi"));
		Assert.False(timer.missioncomplete);
		Wait(2.1f);
		Assert.True(timer.missioncomplete && Worker.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void NoMissionCompleteInTheTutorialOrAfterGameOverAndTheSoundPlaysOnce()
	{
		Arrive(1);
		Click("timer", "tools");
		Wait(10.1f);
		Assert.False(timer.missioncomplete || Worker.GetComponent<AudioSource>().isPlaying);
		Arrive(2);
		Click("timer", "tools");
		// gameover set during the repair keeps it from completing; clearing it and repairing again
		// completes.
		timer.gameover = true;
		Wait(10.1f);
		Assert.False(timer.missioncomplete);
		timer.gameover = false;
		Click("timer", "tools");
		Wait(10.1f);
		Assert.True(timer.missioncomplete);
		// A fresh AudioSource on the worker stays silent through another repair, so the completion
		// sound does not play a second time.
		UnityEngine.Object.Destroy(Worker.GetComponent<AudioSource>());
		var fresh = Worker.AddComponent<AudioSource>();
		Click("timer", "tools");
		Wait(10.1f);
		Assert.False(fresh.isPlaying);
	}

	// The points, numbered from 1, that the mover comes to, in order, until it has come to that many.
	static int[] Visits(Transform mover, int count, params Transform[] points)
	{
		var visits = new System.Collections.Generic.List<int>();
		// 3000 frames is 60 seconds at Step 0.02; a slower mover returns fewer visits than asked.
		for (int i = 0; i < 3000 && visits.Count < count; i++)
		{
			EngineHost.Frame(Step);
			// FindIndex gives the first point within 2.2 units, plus 1 so that 0 means none is
			// near; a mover lingering at a point adds it once.
			int near = Array.FindIndex(points, p => (p.position - mover.position).magnitude <= 2.2f) + 1;
			if (near > 0 && (visits.Count == 0 || visits[^1] != near)) visits.Add(near);
		}
		return visits.ToArray();
	}

	[Fact]
	public void CarsLoopTheirPointsAndOneHittingThePlayerEndsTheGame()
	{
		Load(2);
		Tap("Phone.2");
		var car = C<car_movement>("car1");
		var visits = Visits(car.transform, 5, car.point1, car.point2, car.point3, car.point4);
		Assert.Equal(new[] { 1, 2, 3, 4, 1 }, visits);
		var pose = (Pos("Character-Platformer-01-Red"), O("Character-Platformer-01-Red").transform.rotation);
		Walk(O("car1"));
		Assert.Null(GameObject.Find("Character-Platformer-01-Red"));
		// The player object is removed and enemies(Clone) takes its exact position and rotation.
		Assert.Equal(pose, (Pos("enemies(Clone)"), O("enemies(Clone)").transform.rotation));
		Assert.True(C<AudioSource>("car1").isPlaying);
		var stopped = (Pos("car1"), Pos("car2"));
		Wait(1.9f);
		Assert.False(timer.gameover);
		// Both cars stay still after the hit, and gameover follows only between 1.9 and 2.1
		// seconds.
		Assert.Equal(stopped, (Pos("car1"), Pos("car2")));
		Wait(0.2f);
		Assert.True(timer.gameover);
	}

	[Fact]
	public void WalkersPaceBetweenTwoPointsUntilGameOver()
	{
		Load(2);
		var walker = C<people_walking>("walker");
		var visits = Visits(walker.transform, 3, walker.point1, walker.point2);
		Assert.Equal(new[] { 1, 2, 1 }, visits);
		timer.gameover = true;
		var still = Pos("walker");
		Wait(1);
		Assert.Equal(still, Pos("walker"));
	}

	[Fact]
	public void EveryFlagIsResetWhenTheSceneStartsAgain()
	{
		Arrive(1);
		Walk(O("car1"));
		// Waiting 2.1 seconds after the car hit lets gameover come on, and the other flags are
		// then forced on by hand.
		Wait(2.1f);
		timer.stair = timer.tool = timer.missioncomplete = true;
		// Reloading must clear every static flag, which would otherwise carry over into the next
		// scene and the next test.
		Load(1);
		Assert.False(timer.gameover || timer.stair || timer.tool || timer.missioncomplete || car_movement.death || people_walking.death);
		Assert.False(CollisionDetection.touch || switching_camera.tapped || Tutoria.phonetaped || Tutoria.maptaped || Tutoria.pointtaped);
	}
}
