/*
 * Fires the Activated trigger on the parent's animator when the Player-tagged collider enters.
 */
using Cyvizo.Util.Messagin;
using UnityEngine;

public class BellActivator : MonoBehaviour {

    Animator anim;

    void Start()
    {
        anim = GetComponentInParent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            anim.SetTrigger("Activated");
        }
    }
	
}
