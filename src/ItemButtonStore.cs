/*
 * Fills a store item button with its currency and price text and picks its icon by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonStore : BaseUIButtonScript
{
    public Text currencyLabel;
    public Text localPriceLabel;
    public ImageArray icon;

    public void setButton(string currency, string localPrice, int iconIndex)
    {
        // A null or empty string keeps the label's current text instead of clearing it. The icon
        // index is applied every time.
        if (!string.IsNullOrEmpty(currency))
        {
            currencyLabel.text = currency;
        }
        if (!string.IsNullOrEmpty(localPrice))
        {
            localPriceLabel.text = localPrice;
        }
        icon.index = iconIndex;
    }
}
