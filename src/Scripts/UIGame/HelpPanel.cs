/*
 * Help panel whose close button fires the HelpPanelOut trigger on the shared animator.
 */
using UnityEngine;

public class HelpPanel : Panel {
    public HelpPanel() {
    }

    protected override void OnClose() {
        anim.SetTrigger("HelpPanelOut");
    }
}
