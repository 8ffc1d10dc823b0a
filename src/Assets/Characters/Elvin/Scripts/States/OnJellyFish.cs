/*
 * Jellyfish state: entering saves the rigidbody mass and drops it to 0.1, exiting restores it, and
 * any touch switches to jump.
 */
using Cyvizo.Game;
using UnityEngine;

namespace elvin.characters.elvin
{
    public class OnJellyFish : ElvinState
    {

        float oldMass;

        public OnJellyFish(Elvin elvin)
            : base(elvin)
        {
            this.elvin = elvin;
        }

        public override void EnterState()
        {
            // Saved so ExitState can put the original mass back.
            oldMass = this.elvin.rb.mass;
            this.elvin.rb.mass = 0.1f;
        }

        public override void ExitState()
        {
            this.elvin.rb.mass = oldMass;
        }

        public override void Update()
        {
            this.elvin.rb.velocity = new Vector2(this.elvin.rb.velocity.x, this.elvin.rb.velocity.y);

            if (TouchControl.touch)
                this.elvin.ChangeState(this.elvin.jump);
        }
    }
}
