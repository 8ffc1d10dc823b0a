using Cyvizo.Util.Messagin;
using UnityEngine;
using elvin.characters.elvin;

/// <summary>
/// Decides whether a contact with an enemy kills Elvin or counts as a stomp.
/// </summary>
public class EnemyCollider : MonoBehaviour {


    public Transform maxDeadPosition; //es el elemento que le indica la cordenada en X donde el jugador muere por las espalda    

    Jumpable myJumpable;
    bool firstTime = true;

    static Elvin elvin;

    // Use this for initialization
    void Start () {
        myJumpable = GetComponentInParent<Jumpable>();

        if (elvin == null)
        {
                        elvin = GameObject.Find("Elvin").GetComponent<Elvin>();
        }
        
    }


    void OnCollisionEnter2D(Collision2D col)
    {
        // Only the first collision of any kind is handled; every later one is ignored.
        if (!firstTime)
            return;

        firstTime = false;

        // Death is checked before the feet tag, so a hit from the side or behind kills even if the
        // feet touch too.
        if (elvin.ShouldDead(maxDeadPosition))
        {
            elvin.ChangeState(elvin.dead);
        }
        else if (col.collider.gameObject.CompareTag("FeetCollider"))
        {
            elvin.DoExtraJump();
            myJumpable.OnJumpOnMe();
        }

    }
}
