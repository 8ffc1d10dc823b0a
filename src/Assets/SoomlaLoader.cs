/*
 * Only the first instance initializes the store with the game's assets, starts its billing service
 * in the background and initializes level-up with the world tree. That instance then persists, and
 * later copies destroy themselves.
 */
using Grow.Highway;
using Scripts.SoomlaImpl;
using Soomla.Store;
using UnityEngine;

public class SoomlaLoader : MonoBehaviour {
    private static SoomlaLoader instance;

    private void Start () {
        if (instance == null) {
            GrowHighway.Initialize();
            SoomlaStore.Initialize(new ElvinStoreAssets());
            SoomlaStore.StartIabServiceInBg();
            Soomla.Levelup.SoomlaLevelUp.Initialize(new ElvinWorld().CreateWorld());

            instance = this;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(gameObject);
        }
	}
}
