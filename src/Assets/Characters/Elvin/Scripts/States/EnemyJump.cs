/*
 * Handles the bounce after stomping an enemy. Entering sets velocity to (maxRunVelocity, 5), and
 * after 0.3 s of frame time Update hands over to fallingDown.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class EnemyJump : ElvinState
    {
        float time;
        Vector2 jumpVector;
        float jumpForce = 5;
        public EnemyJump(Elvin elvin) : base(elvin)
        {
            // Built once at construction from maxRunVelocity and the fixed jumpForce of 5.
            jumpVector = new Vector2(elvin.maxRunVelocity, jumpForce);
        }
        public override void EnterState()
        {
            // Reset on each entry so every bounce gets the full 0.3 s.
            time = 0;
            this.elvin.rb.velocity = jumpVector; //establece el vector para arriba + adelante
        }

        public override void Update()
        {
            time += Time.deltaTime;

            if (time >= 0.3f)
            {
                this.elvin.ChangeState(this.elvin.fallingDown);
            }
        }
    }
}
