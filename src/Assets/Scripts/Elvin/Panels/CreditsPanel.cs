/*
 * Credits panel that swaps the menu music for its own clip while enabled and restores the previous
 * clip when disabled. The base calls keep the PanelOpen and PanelClose notifications.
 */
using Cyvizo.Util.Messagin;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreditsPanel : Panel {
    public AudioSource menuSource;
    public AudioClip clip;

    private AudioClip oldClip;

    public CreditsPanel() {
    }

    protected override void OnEnable() {
        base.OnEnable();
        // The clip is captured on every enable, so disabling returns to whatever was playing just
        // before.
        oldClip = menuSource.clip;
        menuSource.clip = clip;
        menuSource.Play();
    }

    protected override void OnDisable() {
        base.OnDisable();
        menuSource.clip = oldClip;
        menuSource.Play();
    }

    protected override void OnClose() {
        anim.SetTrigger("CreditsPanelOut");
    }
}
