/*
 * Buy button for one virtual good. Whenever it is enabled, it shows the item's price, looked up by
 * the name of the enum value. On click it plays the click sound and starts a market purchase under
 * that same name.
 */
using Scripts.SoomlaImpl;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class BuyButton : MonoBehaviour {
    public ElvinVirtualGoodsID good;
    public Text price;

    private Button myButton;

    public BuyButton() {
    }

    // Use this for initialization
    void Start() {
        myButton = GetComponent<Button>();
        myButton.onClick.AddListener(BuyLevel);
    }

    private void OnEnable() {
        ItemData item = ElvinStoreAssets.GetItemDataById(good.ToString());

        price.text = item.Price;
    }

    private void BuyLevel() {
        SoundFX.instance.PlayFX(SoundFX.instance.clickSound);
        SoomlaStore.BuyMarketItem(good.ToString(), "");
    }

    /// <summary>
    /// Removes the listener added in Start.
    /// </summary>
    void OnDestroy() {
        myButton.onClick.RemoveListener(BuyLevel);
    }
}
