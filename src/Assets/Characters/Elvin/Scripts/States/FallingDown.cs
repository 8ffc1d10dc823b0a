/*
 * Airborne state that ends on landing: it goes to jump if touch is held when grounded, otherwise
 * to run.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class FallingDown : ElvinState
    {
        public FallingDown(Elvin elvin) : base(elvin)
        {
            
        }

        public override void Update()
        {
            // Checked first, so holding input while landing chains straight into another jump.
            if (this.elvin.Grounded && TouchControl.touch)
            {
                this.elvin.ChangeState(this.elvin.jump);
            }
            else if (this.elvin.Grounded)
            {
                this.elvin.ChangeState(this.elvin.run);
            }
        }
    }
}
