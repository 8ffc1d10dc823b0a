/*
 * Base for panels that share a parent Animator. Start caches the animator and wires the close
 * button to the subclass's OnClose. Enabling or disabling the panel publishes PanelOpen or
 * PanelClose on the MessageBus, and overrides must call base to keep these messages.
 */
using Scripts.Analytics;
using Cyvizo.Util.Messagin;
using UnityEngine;
using UnityEngine.UI;

public abstract class Panel : MonoBehaviour {
    public Button closeButton;
    protected Animator anim;

    protected virtual void Start() {
        anim = GetComponentInParent<Animator>();
        closeButton.onClick.AddListener(() => { OnClose(); });
    }

    protected abstract void OnClose();

    protected virtual void OnEnable() {
        MessageBus.Instance.Notify<PanelOpen>(null);
    }

    protected virtual void OnDisable() {
        MessageBus.Instance.Notify<PanelClose>(null);
    }
}
