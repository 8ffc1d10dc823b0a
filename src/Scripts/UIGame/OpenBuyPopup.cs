/*
 * Shows and hides the buy popup, playing the click sound each time.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenBuyPopup : MonoBehaviour {
    public GameObject buyPopup;
    public Button OpenButton;
    public Button CloseButton;

    public OpenBuyPopup() {
    }

    // Use this for initialization
    void Start () {
		// Replaces whatever was assigned in the inspector with the Button on this object, so only
		// CloseButton needs assigning.
		OpenButton = GetComponent<Button>();
        OpenButton.onClick.AddListener(OnOpen);

        CloseButton.onClick.AddListener(OnClose);
    }

    void OnOpen() {
        SoundFX.instance.PlayFX(SoundFX.instance.clickSound);

        buyPopup.gameObject.SetActive(true);
    }

    void OnClose() {
        SoundFX.instance.PlayFX(SoundFX.instance.clickSound);

        buyPopup.gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the listeners added in Start.
    /// </summary>
    void OnDestroy() {
        OpenButton.onClick.RemoveListener(OnOpen);
        CloseButton.onClick.RemoveListener(OnClose);
    }
}
