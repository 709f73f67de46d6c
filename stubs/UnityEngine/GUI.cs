// Stand-in for Unity's immediate-mode GUI (UnityEngine): a button sees the host's pending click.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			if (Host.guiClick == null || !position.Contains(Host.guiClick.Value)) return false;
			Host.guiClick = null;
			return true;
		}
	}
}
