/*
 * Stomp detection for enemies. When the Player-tagged object touches this one by collision or
 * trigger and the game has not ended, Elvin does an extra jump and the parent Jumpable reacts. All
 * instances share one static Elvin reference found by object name.
 */
using UnityEngine;
using Cyvizo.Util.Services;
using Cyvizo.Util.Messagin;
using elvin.characters.elvin;

[RequireComponent(typeof(Jumpable))]
public class JumpOnMeCollider : MonoBehaviour {

    Jumpable myJumpable;

    static Elvin elvin;
    // Use this for initialization
    void Start () {
        // Searches this object first, then its parents.
        myJumpable = GetComponentInParent<Jumpable>();

        if (elvin == null)
        {
			elvin = GameObject.Find("Elvin").GetComponent<Elvin>();
        }
        
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.CompareTag("Player") && !elvin.gameEnded)
        {
            // The extra jump repeats on every contact, while Jumpable.OnJumpOnMe reacts only the
            // first time.
            elvin.DoExtraJump();
            myJumpable.OnJumpOnMe();
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Player") && !elvin.gameEnded)
        {
            elvin.DoExtraJump();
            myJumpable.OnJumpOnMe();
        }
    }
}
