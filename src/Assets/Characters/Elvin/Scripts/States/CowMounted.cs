/*
 * Handles riding the cow. Entering plays a moo, spawns puff particles, sets the OnCow animator
 * flag, gives an upward push and replaces the rigidbody gravity scale with cowGravity. Exiting
 * stops the cow audio, clears the flag and restores the saved gravity. While touch is held,
 * FixedUpdate pushes up by cowForce and loops the cow sound. Update caps downward speed and
 * returns to run on landing.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class CowMounted : ElvinState
    {
        private float lastGravity;
        private Vector2 impulseVector;
        private bool playingSound = false;

        //Momento que siguen juntos
        public CowMounted(Elvin elvin) : base(elvin)
        {
            // Built once from cowForce when the state is constructed in Elvin.Start; later changes
            // to cowForce are not picked up.
            impulseVector = new Vector2(0, elvin.cowForce);
        }

        //Montarse en la vaca!
        public override void EnterState()
        {
            SoundFX.instance.PlayFX(SoundFX.instance.mooohSound);
            GameObject.Instantiate(this.elvin.puffParticles, this.elvin.transform.position + new Vector3(0, 0, -1), Quaternion.identity);

            this.elvin.anim.SetBool("OnCow", true); //cambia la animacion

            // Saved before the change so ExitState can restore it.
            lastGravity = this.elvin.rb.gravityScale; //obtenemos la gravedad del rigidbody

            // Applied once as a Force, four times the per-step push, to start the lift.
            this.elvin.rb.AddForce(impulseVector * 4, ForceMode2D.Force); //impulso inicial
            this.elvin.rb.gravityScale = this.elvin.cowGravity;
        }

        //desmontar!!
        public override void ExitState()
        {
            this.elvin.cowSource.Stop();

            this.elvin.anim.SetBool("OnCow", false); //cambia la animacion
            GameObject.Instantiate(this.elvin.puffParticles, this.elvin.transform.position + new Vector3(0, 0, -1), Quaternion.identity);
            this.elvin.rb.gravityScale = lastGravity; //devolver la gravedad original
        }


        public override void FixedUpdate()
        {            
            if (TouchControl.touch)
            {
                this.elvin.rb.AddForce(impulseVector, ForceMode2D.Force);                

                // Upward cap: a y speed of 3 becomes (maxRunVelocity, 2); x is also reset to the
                // run speed.
                if (this.elvin.rb.velocity.y > 2f)
                {
                    this.elvin.rb.velocity = new Vector2(this.elvin.maxRunVelocity, 2f);
                }  

                // The flag makes Play run once per hold instead of every physics step, and
                // releasing clears it so the next hold restarts the sound.
                if(!playingSound)
                {                    
                    playingSound = true;
                    this.elvin.cowSource.Play();
                    
                }              
            }
            else
            {
                playingSound = false;
                this.elvin.cowSource.Stop();
            }
        }

        public override void Update()
        {

            // Downward cap: -3 becomes (maxRunVelocity, -2).
            if (this.elvin.rb.velocity.y < -2f)
            {
                this.elvin.rb.velocity = new Vector2(this.elvin.maxRunVelocity, -2f);
            }

            //if we touch the ground
            if (this.elvin.Grounded)
            {
                this.elvin.ChangeState(this.elvin.run);
            }
        }
    }
}
