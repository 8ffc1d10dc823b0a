/*
 * Polls touches and the left mouse button once per Updater tick into static flags that the player
 * states read. touch is true while input is held. Tap is true only on the tick a press begins,
 * tracked with the pointerUp edge flag. The component registers with the Updater on enable and
 * unregisters on disable.
 */
using Cyvizo.Game;
using Cyvizo.Util.Services;
using UnityEngine;

public class TouchControl : MonoBehaviour, Updatable
{
    Updater updater;

    static bool pointerUp = true;
    public static bool touch; //para evaluar si estamos tocando
    static bool pointerDown;

    public static bool Tap { get { return pointerDown; } }
    // Use this for initialization
    void Start()
    {
        touch = false;
    }

    public void UpdateMe()
    {
        // Cleared every tick so Tap lasts exactly one tick.
        pointerDown = false;

        if (Input.touchCount > 0 || Input.GetMouseButton(0))
        {
              touch = true;
             // Edge detection: only the first held tick after a release sets pointerDown; later
             // held ticks see pointerUp false.
             if(pointerUp)
             {
                 pointerDown = true;
                 pointerUp = false;
             }
        }
        else
        {
             // Releasing re-arms the edge so the next press produces a Tap.
             pointerUp = true;
             touch = false;
        }
    }

    void OnEnable()
    {
        updater = SingletonServices.instance.Get<Updater>();
        if(updater != null)
        SingletonServices.instance.Get<Updater>().Subscribe(this);
    }

    void OnDisable()
    {
        updater = SingletonServices.instance.Get<Updater>();
        if (updater != null)
            SingletonServices.instance.Get<Updater>().UnSubscribe(this);
    }
}
