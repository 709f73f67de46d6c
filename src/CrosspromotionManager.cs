using UnityEngine;
using UnityEngine.UI;

public class CrosspromotionManager : PersistentLocalSingleton<CrosspromotionManager>
{
	/// <summary>
	/// One loader a thumb, made when its image is first asked for.
	/// </summary>
	LoadImageFromUrl[] loaders;

	public void setSpriteImage(Image image, int index)
	{
		LocalDataManager.Thumb[] thumbs = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs;
		if (loaders == null)
			loaders = new LoadImageFromUrl[thumbs.Length];
		if (loaders[index] == null)
			loaders[index] = new LoadImageFromUrl(this, thumbs[index].image);
		loaders[index].setSpriteImage(image);
	}
}
