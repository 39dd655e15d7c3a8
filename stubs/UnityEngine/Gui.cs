// Stand-in for UnityEngine's immediate-mode GUI (GUI.Button): never drawn, never clicked.
namespace UnityEngine
{
	public class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void Label(Rect position, string text)
		{
		}
	}
}
