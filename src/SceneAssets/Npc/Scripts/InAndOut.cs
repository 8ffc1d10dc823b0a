/*
 * Jumpable whose animator starts on the trigger named after its initial state, In or Out. Go fires
 * the opposite trigger, and since state is never changed, every Go call fires the same one. Stop
 * does nothing.
 */
using UnityEngine;


public class InAndOut : Jumpable, StopAndGo
{
    public enum inialState { In, Out }
    public inialState state;

	// Use this for initialization
	void Start () {
        // ToString yields "In" or "Out", which double as the animator trigger names.
        anim.SetTrigger(state.ToString());
    }

    public void Stop()
    {
        //nada por ahora
    }

    public virtual void Go()
    {
        if(state == inialState.In)
        {
            anim.SetTrigger("Out");
        }
        else if(state == inialState.Out)
        {
            anim.SetTrigger("In");
        }
    }
}
