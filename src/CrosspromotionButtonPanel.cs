/*
 * Shows one cross-promotion thumbnail as a button: setButton stores the thumb index and fills the
 * image and title, and a click reads that thumb's link, sends an analytics event and opens the
 * link.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrosspromotionButtonPanel : BaseUIButtonScript
{
    private int index;

    public Image image;
    public Text title;

    protected override void OnClick()
    {
        base.OnClick();
        // An index beyond the thumb list falls back to thumb 0, so with 3 thumbs and index 5,
        // thumbs[0].link is used.
        string url = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs.Length > index?CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs[index].link.getPlatformValue: CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs[0].link.getPlatformValue;
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("MoreGamesCrosspromotionButtonClick", new System.Collections.Generic.Dictionary<string, object> { { "Index", "_" + index }, { "Link", url } });

        Utils.OpenURL(url);
    }

    public void setButton(int i)
    {
        index = i;
        PersistentLocalSingleton<CrosspromotionManager>.Instance.setSpriteImage(image,index);
        title.text = CustomUnitySingletonPersistent<LocalDataManager>.Instance.localData.crossPromotion.thumbs[index].name;
    }

}
