/*
 * Fires the Shooter up to shootsNumber times while Elvin is within DistanceToShoot on x. Delegate
 * fields act as a small state machine: waitToShoot checks distance and shoots, waitToNextShoot
 * counts down WaitTimeBetweenShoots, and idle does nothing. UpdateMe runs whichever delegate is
 * current on each Updater tick. A PlayerDead message switches to idle for good.
 */
using System;
using Cyvizo.Util.Messagin;
using Cyvizo.Util.Services;
using UnityEngine;

[RequireComponent(typeof(Shooter))]

public class ShootByDistance: MonoBehaviour, Updatable {

    [Range(2, 5)]
    public float WaitTimeBetweenShoots = 2.0f;
    [Range(0, 10)]
    public float DistanceToShoot;
    public int shootsNumber;
    /// <summary>
    /// Advanced only in waitToNextShoot and reset after each wait.
    /// </summary>
    float currenTime;
    int currentShoots;

    Shooter shooter;

    private UpdateFunction waitToShoot;
    private UpdateFunction idle;
    private UpdateFunction current;
    private UpdateFunction waitToNextShoot;
    static private UpdateFunction km;

    /// <summary>
    /// Static, so all instances share one Elvin transform found by object name.
    /// </summary>
    private static Transform elvinTransform;
     

	// Use this for initialization
	void Start () {
        shooter = GetComponentInParent<Shooter>();
        SingletonServices.instance.Get<Updater>().Subscribe(this);

        if (elvinTransform == null)
        {
            elvinTransform = GameObject.Find("Elvin").GetComponent<Transform>();
        }

        idle = () => {};
        waitToShoot = () =>
        {
            // A shootsNumber of 0 goes idle without ever firing.
            if (elvinTransform == null || shootsNumber == 0)
            {
                current = idle;
            }
            else if (Mathf.Abs(elvinTransform.position.x - transform.position.x) <= DistanceToShoot)
            {

                // Example with shootsNumber 3: shots 1 and 2 lead to a wait, and shot 3 leads to
                // idle.
                currentShoots++;

                shooter.Shoot();
                if (currentShoots < shootsNumber)
                {
                    current = waitToNextShoot;
                }


                else
                {
                    current = idle;
                }

            }
        };

        waitToNextShoot = () =>
        {
            currenTime += Time.deltaTime;

            // With the default 2.0, the next distance check resumes after about 2 s of ticks.
            if (currenTime >= WaitTimeBetweenShoots)
            {
                currenTime = 0;
                current = waitToShoot;
            }
        };

        

        current = waitToShoot;

        MessageBus.Instance.Subscribe<PlayerDead>(OnPlayerDead);

    }

    void OnPlayerDead(object data)
    {
        current = idle;
        // Unsubscribes once handled; OnDestroy unsubscribes again in case the message never
        // arrived.
        MessageBus.Instance.UnSubscribe<PlayerDead>(OnPlayerDead);
    }

    void OnDestroy()
    {
        Updater updater = SingletonServices.instance.Get<Updater>();
        if (updater != null)
            updater.UnSubscribe(this);
        MessageBus.Instance.UnSubscribe<PlayerDead>(OnPlayerDead);
    }

    // Update is called once per frame
    public void UpdateMe () {
        // Calls the active delegate, which may replace current for the next tick.
        current();
    }

    delegate void UpdateFunction();


}
