// Stand-in for the engine's UI components: only the state that the scripts set and read.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class InputField : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour { }
}
