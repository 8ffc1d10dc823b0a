/*
 * Handles a jump whose height depends on how long the input is held. Entering sets vertical speed
 * to 2.3 and plays the jump sound. While touch is held and less than 0.3 s has passed, Update
 * keeps vertical speed at 2.3. Releasing both touch and keys, or reaching 0.3 s, hands over to
 * fallingDown.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class Jump : ElvinState
    {

        float time = 0.0f;        
        float jumpForce = 2.3f;

        public Jump(Elvin elvin) : base(elvin)
        {
            
        }

        public override void EnterState()
        {
            time = 0.0f;
            // Forward speed is kept; only the vertical component is replaced.
            this.elvin.rb.velocity = new Vector2(this.elvin.rb.velocity.x, jumpForce);
            this.elvin.jumpSource.Play();
        }

        public override void Update()
        {
            time += Time.deltaTime;

            if (TouchControl.touch && time < 0.3f)
                this.elvin.rb.velocity = new Vector2(this.elvin.rb.velocity.x, jumpForce);

            if (time >= 0.3f || (!TouchControl.touch && !Input.anyKey))
            {
                this.elvin.ChangeState(this.elvin.fallingDown);
                // Clears the shared touch flag; TouchControl sets it again on its next UpdateMe
                // while input is still held.
                TouchControl.touch = false;
            }
        }
    }
}
