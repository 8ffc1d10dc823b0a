/*
 * Keeps LinealMovement off until Go turns it on. Stop does nothing.
 */
using UnityEngine;

[RequireComponent(typeof(LinealMovement))]
public class Shoal : MonoBehaviour, StopAndGo {

	// Use this for initialization
	void Start () {
		GetComponent<LinealMovement>().enabled = false;
	}

	public void Stop(){
	}

	public void Go(){
		GetComponent<LinealMovement>().enabled = true;
	}
}
