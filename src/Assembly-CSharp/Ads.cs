/*
 * Keeps a single ads object alive across scenes, destroying later copies, and on each ShowAds
 * message plays an ad unless no_ads is owned.
 */
using UnityEngine;
using Soomla.Store;
using Scripts.SoomlaImpl;
using Cyvizo.Util.Messagin;

public class Ads : MonoBehaviour {

	static Ads instance;

	void Awake () 
	{
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			MessageBus.Instance.Subscribe<ShowAds> (OnShowAds);
		} else {	
			Destroy (gameObject);
		}
	}

	void OnShowAds(object data){
		if (StoreInventory.GetItemBalance (ElvinVirtualGoodsID.no_ads.ToString ()) <= 0) {
			Vungle.playAd ();
		}
	}
}
