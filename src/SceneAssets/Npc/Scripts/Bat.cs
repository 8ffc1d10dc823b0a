/*
 * Pickup trigger: when the Player-tagged collider enters, it spawns puff particles at the bat,
 * switches Elvin to batMounted and destroys itself 0.1 s later.
 */
using Cyvizo.Util.Messagin;
using UnityEngine;
using elvin.characters.elvin;

public class Bat : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            // Expects the Elvin component on the same object as the entering collider.
            Elvin elvin = col.GetComponent<Elvin>();
            GameObject.Instantiate(elvin.puffParticles, this.transform.position, Quaternion.identity);
			elvin.ChangeState(elvin.batMounted);
            Destroy(this.gameObject, 0.1f);
        }
        
    }
}
