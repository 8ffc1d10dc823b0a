/*
 * Handles death. The constructor subscribes to WaterDropAchieved so the state knows whether a drop
 * was collected. Entering spawns the hit effect unless the death came from water, and spawns the
 * lost-drop effect if a drop was collected. It then freezes X and rotation, zeroes velocity, hides
 * the ground check, plays the death animation with an upward kick of deadJumpForce and a sound.
 * After 0.75 s it broadcasts PlayerDead.
 */
using Cyvizo.Game;
using Cyvizo.Util.Messagin;
using System.Collections;
using UnityEngine;

namespace elvin.characters.elvin
{
    public class Dead : ElvinState
    {
        /// <summary>
        /// Only ever set to true, by the message bus handler.
        /// </summary>
        private bool waterDropAchieved = false;

        public Dead(Elvin elvin) : base(elvin)
        {
                    MessageBus.Instance.Subscribe<WaterDropAchieved>(OnWaterDropAchieved);   
        }

        public void OnWaterDropAchieved(object data)
        {
            waterDropAchieved = true;
        }

        public override void EnterState()
        {
            // hitPosition comes from Elvin's last OnCollisionEnter2D.
            if (!elvin.killedByWater)            
                GameObject.Instantiate(this.elvin.hit, this.elvin.hitPosition, Quaternion.identity);
            

            if (waterDropAchieved)
                GameObject.Instantiate(elvin.waterDropLose, elvin.transform.position, Quaternion.identity);


            this.elvin.rb.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation; //congelar posicion en X y rotacion
            this.elvin.rb.velocity = Vector2.zero; //se congela
            this.elvin.groundCheck.gameObject.SetActive(false); //se apaga el circulo ground check
            this.elvin.anim.SetBool("Dead", true); //se dispara la animacion

            this.elvin.rb.isKinematic = false; //el rigidbody ya no es kinematico = DYNAMICO

            // With X frozen, the force only lifts the body vertically.
            this.elvin.rb.AddForce(new Vector2(0, elvin.deadJumpForce));
            SoundFX.instance.PlayFX(SoundFX.instance.elvinDead);
            // Runs on Elvin because a state is not a MonoBehaviour and cannot start coroutines.
            elvin.StartCoroutine(launchDeadEvent());
        }

        IEnumerator launchDeadEvent()
        {
            yield return new WaitForSeconds(0.75f);
            MessageBus.Instance.Notify<PlayerDead>(null);
        }
    }
}
