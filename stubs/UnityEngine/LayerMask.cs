// Stand-in for Unity's LayerMask (UnityEngine); the names come from Host.layerNames.
namespace UnityEngine
{
	public struct LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			return string.IsNullOrEmpty(layerName) ? -1 : System.Array.IndexOf(Host.layerNames, layerName);
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < Host.layerNames.Length ? Host.layerNames[layer] ?? "" : "";
		}
	}
}
