/*
 * Ground running state: entering clears the touch flag, each frame sends x speed to the Speed
 * animator parameter, and a touch while grounded starts a jump unless cinematic mode is on.
 */
using UnityEngine;

namespace elvin.characters.elvin
{
    public class Run : ElvinState
    {
        public Run(Elvin elvin) : base(elvin)
        {
            
        }

        public override void EnterState()
        {
            TouchControl.touch = false;
        }

        public override void Update()
        {
            this.elvin.anim.SetFloat("Speed", this.elvin.rb.velocity.x);

            // cinematicMode is only ever set to true, so once a cinematic event arrives, running
            // can no longer start a jump.
            if (this.elvin.Grounded && TouchControl.touch && !this.elvin.cinematicMode)
            {
                this.elvin.ChangeState(this.elvin.jump);
            }
        }
    }
}
