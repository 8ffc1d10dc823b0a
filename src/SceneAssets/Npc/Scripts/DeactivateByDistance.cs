/*
 * Disables its object once Elvin is ahead of lastTransform on x and farther away than
 * distanceToDeactivate. It registers with the Updater in Start and again in later OnEnable calls,
 * and unregisters on disable. All instances share one static Elvin reference found by object name.
 */
using System;
using Cyvizo.Util.Services;
using UnityEngine;
using elvin.characters.elvin;

public class DeactivateByDistance : MonoBehaviour, Updatable
{
    public float distanceToDeactivate = 4.0f;
    public Transform lastTransform;

    static Elvin elvin;
    bool started;

    void Start()
    {
        if (elvin == null)
        {
                        elvin = GameObject.Find("Elvin").GetComponent<Elvin>();
        }

        // Defaults to this object's own transform.
        if(lastTransform == null)
        {
            lastTransform = transform;
        }

        SingletonServices.instance.Get<Updater>().Subscribe(this);
        started = true;
    }

    void OnEnable()
    {
        // OnEnable runs before Start on the first enable, so the flag leaves that first
        // subscription to Start.
        if (started)
            SingletonServices.instance.Get<Updater>().Subscribe(this);
    }

    public void UpdateMe()
    {
        if(elvin.transform.position.x > lastTransform.position.x)
        {
            // Distance is in 2D, including y: with a limit of 4, Elvin 5 units ahead disables the
            // object.
            if (Vector2.Distance(elvin.transform.position, lastTransform.position) > distanceToDeactivate)
            {
                this.gameObject.SetActive(false);
            }
        }
        
    }


    void OnDisable()
    {
        Updater updater = SingletonServices.instance.Get<Updater>();
        if(updater != null)
        updater.UnSubscribe(this);
    }
}
