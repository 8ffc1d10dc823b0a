/*
 * Options panel with mute toggles for music and effects backed by SoundManager. Its buttons log an
 * analytics design event and fire the trigger that opens the help, stats or credits panel.
 */
using Cyvizo.Sound;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public class OptionsPanel : Panel {
    public Toggle muteSound;
    public Toggle muteFX;

    public Button ShowHelp;
    public Button showStats;
    public Button showCredits;


    public OptionsPanel() {
    }

    /// <summary>
    /// The new modifier hides Panel.Start, so base.Start is called explicitly to cache the animator
    /// and wire the close button that the handlers below rely on.
    /// </summary>
    protected new void Start() {
        base.Start();

        // isOn means audible. The toggles are set before any listener is added, so this initial
        // assignment does not call SwitchMute.
        muteSound.isOn = SoundManager.Instance.GetMuteValue(IdBuilder.Build("MusicVolume"));
        muteFX.isOn = SoundManager.Instance.GetMuteValue(IdBuilder.Build("FxVolume"));

        // The handler ignores the new value and just flips the stored state, so the toggle and the
        // stored value stay matched only because they start matched.
        muteSound.onValueChanged.AddListener(
            delegate(bool value) {
                SoundFX.instance.PlayFX(SoundFX.instance.clickSound);
                SoundManager.Instance.SwitchMute("MusicVolume");
            }
        );
        muteFX.onValueChanged.AddListener(
            delegate(bool value) {
                SoundFX.instance.PlayFX(SoundFX.instance.clickSound);
                SoundManager.Instance.SwitchMute("FxVolume");
            }
        );

        ShowHelp.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); GameAnalytics.NewDesignEvent("ShowHelpEvent"); anim.SetTrigger("HelpPanelIn"); });
        showStats.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); GameAnalytics.NewDesignEvent("ShowStatsEvent"); anim.SetTrigger("StatsPanelIn"); });
        showCredits.onClick.AddListener(() => { SoundFX.instance.PlayFX(SoundFX.instance.clickSound); GameAnalytics.NewDesignEvent("ShowCreditsEvent"); anim.SetTrigger("CreditsPanelIn"); });
    }

    protected override void OnClose() {
        anim.SetTrigger("OptionsPanelOut");
    }
}
