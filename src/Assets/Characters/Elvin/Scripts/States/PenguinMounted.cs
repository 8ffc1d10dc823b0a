/*
 * Handles riding the penguin and makes the object named Water solid while the ride lasts. Entering
 * disables its DeathCollider and turns its box collider from a trigger into a solid surface. It
 * also sets x speed to penguinRunVelocity and gravity scale to 0.8. Each Update holds x at that
 * speed, checks PenguinLayerGround under groundCheck to toggle the swim animation and splash, and
 * on a fresh tap sets y to penguinJumpVelocity. Touching regular ground switches to run. Exiting
 * undoes the water changes, restores gravity and sets x back to maxRunVelocity.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class PenguinMounted : ElvinState
    {
        /// <summary>
        /// Found in EnterState and used again in ExitState, so ExitState depends on EnterState
        /// having run.
        /// </summary>
        private DeathCollider water;
        private GameObject penguinSplash;

        private float lastGravity;
        private bool onWater;

        private Collider2D[] results = new Collider2D[2];

        public PenguinMounted(Elvin elvin) : base(elvin)
        {
            // Created once per state object, parented to the spawn point so it follows the player,
            // and kept hidden until needed.
            penguinSplash = GameObject.Instantiate(elvin.penguinSplash, elvin.penguinSplashSpawnPosition.position, Quaternion.identity);
            penguinSplash.transform.SetParent(elvin.penguinSplashSpawnPosition);
            penguinSplash.SetActive(false);
        }

        void CheckOnWater()
        {
            // Reset each frame; a swimmable collider under groundCheck sets it again.
            onWater = false;
            //devuelve todos los colliders que pisa, del layer elegido
            int waterFound = Physics2D.OverlapCircleNonAlloc(this.elvin.groundCheck.position, this.elvin.groundedRadius, results, this.elvin.PenguinLayerGround.value);

            if (waterFound > 0)
            {
                penguinSplash.SetActive(true);
                onWater = true;
            }
            else
            {
                penguinSplash.SetActive(false);
            }

            this.elvin.anim.SetBool("PenguinSwim", onWater);
        }

        public override void EnterState()
        {
            // The scene must contain an object named Water with a DeathCollider and a
            // BoxCollider2D.
            water = GameObject.Find("Water").GetComponent<DeathCollider>();
            water.enable = false;
            // Turning off isTrigger makes the water solid, so the penguin floats on it instead of
            // triggering death.
            water.GetComponent<BoxCollider2D>().isTrigger = false;

            GameObject.Instantiate(this.elvin.puffParticles, this.elvin.transform.position + new Vector3(0, 0, -1), Quaternion.identity);
            this.elvin.anim.SetTrigger("OnPenguin");
            this.elvin.rb.velocity = new Vector2(this.elvin.penguinRunVelocity, this.elvin.rb.velocity.y);
            // Saved so ExitState can restore it.
            lastGravity = this.elvin.rb.gravityScale;
            this.elvin.rb.gravityScale = 0.8f;
            penguinSplash.SetActive(true);
        }

        public override void ExitState()
        {
            // Without this, an x speed left below maxRunVelocity would make Elvin.Update request
            // dead right after leaving.
            this.elvin.rb.velocity = new Vector2(this.elvin.maxRunVelocity, this.elvin.rb.velocity.y);
            water.enable = true;
            water.GetComponent<BoxCollider2D>().isTrigger = true;

            GameObject.Instantiate(this.elvin.puffParticles, this.elvin.transform.position + new Vector3(0, 0, -1), Quaternion.identity);
            this.elvin.rb.gravityScale = lastGravity;
            penguinSplash.SetActive(false);
        }

        public override void Update()
        {
            // Reapplied every frame because the penguin state is exempt from Elvin's speed clamps.
            this.elvin.rb.velocity = new Vector2(this.elvin.penguinRunVelocity, this.elvin.rb.velocity.y);
            CheckOnWater();

            // Tap is true only on the tick a press starts, so holding does not repeat the hop.
            if (TouchControl.Tap)
            {
                this.elvin.anim.SetBool("PenguinTap", true);
                this.elvin.rb.velocity = new Vector2(this.elvin.penguinRunVelocity, this.elvin.penguinJumpVelocity);
                SoundFX.instance.PlayFX(SoundFX.instance.penguinTap);
            }
            else
            {
                this.elvin.anim.SetBool("PenguinTap", false);
            }            

            //if we touch the ground
            if (this.elvin.Grounded)
            {
                this.elvin.ChangeState(this.elvin.run);
            }
        }

        private delegate void UpdateFunction();
    }
}
