/*
 * Checks the scene effects by loading a scene through Game, stepping the engine Step seconds at a
 * time and reading a transform, material or sprite colour after each frame. Range samples once per
 * frame to find the extremes that a looping effect reaches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class EffectTests
{
	// The smallest and largest values that a frame leaves, over that many seconds.
	static (float low, float high) Range(float seconds, Func<float> read)
	{
		float low = float.MaxValue, high = float.MinValue;
		// The cast truncates, so a span shorter than Step runs no frame and returns
		// (float.MaxValue, float.MinValue).
		for (int i = (int)(seconds / Step); i > 0; i--)
		{
			EngineHost.Frame(Step);
			float value = read();
			low = Math.Min(low, value);
			high = Math.Max(high, value);
		}
		return (low, high);
	}

	[Fact]
	public void AnimatedTextureStepsTheSharedOffsetThroughTheGrid()
	{
		Load(2);
		var material = C<Renderer>("sparks").sharedMaterial;
		// A texture scale of one third by one quarter fits a grid of 3 columns and 4 rows.
		Assert.Equal((1 / 3f, 0.25f), (material.GetTextureScale("_MainTex").x, material.GetTextureScale("_MainTex").y));
		var frames = new List<Vector2> { material.GetTextureOffset("_MainTex") };
		while (frames.Count < 13)
		{
			EngineHost.Frame(Step);
			var offset = material.GetTextureOffset("_MainTex");
			// Only changed offsets are kept, so a cell shown for several frames is listed once.
			if (!offset.Equals(frames[^1])) frames.Add(offset);
		}
		Assert.Equal(0.667f, frames[4].x, 0.001f);
		Assert.Equal(0.25f, frames[4].y);
		Assert.Equal(0.75f, frames[10].y);
		Assert.Equal(Vector2.zero, frames[11]);
	}

	[Fact]
	public void ScrollUvScrollsItsOwnMaterial()
	{
		Load(2);
		var renderer = C<Renderer>("wire");
		// material gives this renderer its own copy, so the scroll reads about 1 unit in x after a
		// second.
		Wait(1);
		Assert.Equal(1, renderer.material.GetTextureOffset("_MainTex").x, 0.05f);
		Assert.Equal(0, renderer.material.GetTextureOffset("_MainTex").y);
	}

	[Fact]
	public void ArrowEffectPulsesTheWidthTo098AndBack()
	{
		Load(2);
		// Rounding to three places keeps values such as 0.97999 from missing the exact extremes.
		Assert.Equal((0.98f, 1f), Range(0.5f, () => (float)Math.Round(Scale("playerarrow").x, 3)));
	}

	[Fact]
	public void ButtonEffectSwingsBetweenPlusAndMinusFiveDegrees()
	{
		Load(0);
		// Maps 0..360 to -180..180, so a tilt of 355 reads (535 % 360) - 180 = -5.
		float Angle() => (O("Play").transform.eulerAngles.z + 180) % 360 - 180;
		var (low, high) = Range(0.5f, Angle);
		Assert.Equal(-5, low, 0.9f);
		Assert.Equal(5, high, 0.9f);
		float last = Angle();
		// last moves on inside the lambda, so each sample is one frame's turn; 45 * 0.02 = 0.9
		// degrees is a peak rate of 45 degrees per second.
		var (_, fastest) = Range(0.5f, () => { float turn = Math.Abs(Angle() - last); last = Angle(); return turn; });
		Near(45 * Step, fastest);
	}

	[Fact]
	public void DownArrowsBobDownButButton4BobsUp()
	{
		Load(2);
		var (low, high) = Range(1, () => Pos("arrow").y);
		Near(4.7f, low);
		Near(5, high);
		Load(0);
		(low, high) = Range(1, () => Pos("Button (4)").y);
		Near(-200, low);
		Near(-195, high);
	}

	[Fact]
	public void BlinkEffectHidesAndShowsTheSprite()
	{
		Load(2);
		Assert.Equal((0f, 1f), Range(5, () => C<tk2dSprite>("Phone.2").color.a));
	}

	[Fact]
	public void ScaleBtnEffectPulsesTheStairsButtonOnceEnabled()
	{
		Load(2);
		Assert.Equal((1f, 1f), Range(1, () => Scale("stairsbutton").x));
		C<ScaleBtnEffect>("stairsbutton").enabled = true;
		var (low, high) = Range(1.5f, () => Scale("stairsbutton").x);
		Near(0.7f, low);
		Near(1, high);
	}

	[Fact]
	public void VigoMovementSendsEachVpointToItsPlace()
	{
		Load(2);
		Wait(1.1f);
		Near(new Vector3(-33, 0.3f, 57), Pos("Vpoint"));
		Near(new Vector3(23, 0.3f, 72), Pos("Vpoint4"));
		Near(new Vector3(-33, 0.3f, 54), Pos("Vpoint19"));
	}

	[Fact]
	public void LookAtTurnsTowardItsTargetAboutYOnly()
	{
		Load(2);
		Wait(5);
		var angles = O("arrow").transform.eulerAngles;
		var to = Pos("capsule") - Pos("arrow");
		// Atan2(x, z) is the yaw from +z toward +x, shifted into 0..360; a target along +x gives
		// 90.
		Near((float)(Math.Atan2(to.x, to.z) * 180 / Math.PI + 360) % 360, angles.y);
		Assert.Equal((0f, 0f), ((float)Math.Round(angles.x, 3) % 360, (float)Math.Round(angles.z, 3) % 360));
	}

	[Fact]
	public void EachAdClientBuilderReturnsTheAndroidClient()
	{
		Assert.IsType<GoogleMobileAds.Android.BannerClient>(GoogleMobileAds.GoogleMobileAdsClientFactory.BuildBannerClient());
		Assert.IsType<GoogleMobileAds.Android.InterstitialClient>(GoogleMobileAds.GoogleMobileAdsClientFactory.BuildInterstitialClient());
		Assert.IsType<GoogleMobileAds.Android.RewardBasedVideoAdClient>(GoogleMobileAds.GoogleMobileAdsClientFactory.BuildRewardBasedVideoAdClient());
	}
}
