// Stand-in for Unity's UI package: the Text component, whose text the scripts set.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
