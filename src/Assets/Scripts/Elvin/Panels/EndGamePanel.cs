/*
 * Shows the end-of-level results. Start wires every button to play the click sound and then reload
 * the level, load the next build index, share, or return to Main. GameUI activates the object and
 * calls one of the three Show methods. Each one fills the stat texts, fires an animator trigger
 * and sets the message that both share buttons send, and the new-best and lose variants also
 * request ads through the MessageBus. A share made before any Show call sends the empty string.
 */
using GameAnalyticsSDK;
using Cyvizo.Util.Messagin;
using Scripts.Analytics;
using Scripts.Common;
using Scripts.Social;
using Scripts.SoomlaImpl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class EndGamePanel : MonoBehaviour {
    public Button close;

    public Button shareBig;
    public Button shareSmall;

    public Button restartBig;
    public Button restartSmall;

    public Button nextBig;
    public Button nextSmall;

    public Text attempts;
    public Text animals;
    public Text percentage;

    public AudioSource source;
    public AudioClip fanfarriaWin;
    public AudioClip fanfarriaBest;

    private Animator anim;

    private string messageToShare = string.Empty;

    void Start()
    {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();

        restartBig.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); LevelLoader.Reload(); });
        restartSmall.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); LevelLoader.Reload(); });

        // Loads the scene whose build index follows the active one, so level scenes must sit in
        // build order.
        nextBig.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); LevelLoader.LoadLevel(SceneManager.GetActiveScene().buildIndex + 1); });
        nextSmall.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); LevelLoader.LoadLevel(SceneManager.GetActiveScene().buildIndex + 1); });

        shareBig.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); Cyvizo.Util.Services.SingletonServices.instance.Get<SharingService>().Share(messageToShare); });
        shareSmall.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); Cyvizo.Util.Services.SingletonServices.instance.Get<SharingService>().Share(messageToShare); });


        close.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); LevelLoader.LoadLevel("Main"); });
    }

    /// <summary>
    /// The trigger and message depend on whether the water drop was collected. This variant
    /// requests no ads and plays the win fanfare.
    /// </summary>
    public void ShowWinEndGame(GameStats stats){
        SetTexts(stats);

        if (stats.waterDropAchieved) {
            anim.SetTrigger("InWinDrop");
            messageToShare = "I've collected the water drop of " + LevelNames.Names[stats.levelIndex] + " in Elvin\n Get it! http://elvin.cyvizo.com";
        } else {
            anim.SetTrigger("InWin");
            messageToShare = "I've cleared " + LevelNames.Names[stats.levelIndex] + " level in Elvin\n Get it! http://elvin.cyvizo.com";
        }

        source.PlayOneShot(fanfarriaWin);
    }

    public void ShowNewBestEndGame(GameStats stats){
        SetTexts(stats);
        anim.SetTrigger("InBest");

        LaunchShowAds();

        // Uses the raw percentage, while the text field shows it rounded.
        messageToShare = "WOW! " + stats.percentage + "% reached! New best in " + LevelNames.Names[stats.levelIndex] + "\n Get it! http://elvin.cyvizo.com";

        source.clip = fanfarriaWin;
        source.PlayOneShot(fanfarriaBest);
    }

    public void ShowLooseEndGame(GameStats stats){
        SetTexts(stats);
        anim.SetTrigger("InLoose");

        LaunchShowAds();

        messageToShare = "I'm playing Elvin and it's great fun. " + LevelNames.Names[stats.levelIndex] + " is amazing!\n Get it! http://elvin.cyvizo.com";
    }

    /// <summary>
    /// Rounding example: a percentage of 87.6 shows as "88%".
    /// </summary>
    private void SetTexts(GameStats stats) {
        animals.text = stats.steppedEnemies.ToString();
        attempts.text = stats.attempts.ToString();
        percentage.text = Mathf.Round(stats.percentage) + "%";
    }

    public void LaunchShowAds() {
        // The payload is null; only the ShowAds message type carries meaning for subscribers.
        MessageBus.Instance.Notify<ShowAds>(null);
    }
}
