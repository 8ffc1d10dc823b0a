/*
 * Runs UpdateMe on every subscribed Updatable each time Update is called, for example on Scroll
 * through the shared service.
 */
using UnityEngine;
using System.Collections.Generic;

public class Updater {

	public List <Updatable> updatables;
	private List <Updatable> toRemove; 

	public Updater ()
	{
		updatables = new List<Updatable> ();
		toRemove = new List<Updatable> ();
	}

	public void Subscribe(Updatable updatable){
		updatables.Add (updatable);
	}

	/// <summary>
	/// Removal is deferred: the object is skipped for the rest of this pass and dropped after the
	/// loop, so the list is never changed mid-iteration.
	/// </summary>
	public void UnSubscribe(Updatable updatable){
		toRemove.Add (updatable);
	}

	public void Update(){
		// Count is read on each pass, so an Updatable subscribed during the loop is also updated
		// in the same pass.
		for (int i = 0; i < updatables.Count; i++) {
			if (!toRemove.Contains (updatables [i]))
				updatables [i].UpdateMe (); 
		}

		if (toRemove.Count > 0) {
			RemoveUpdatables ();	
		}
	}

	void RemoveUpdatables(){
		for (int i = 0; i < toRemove.Count; i++) {
			updatables.Remove (toRemove [i]);	
		}
		toRemove.Clear ();
	}
}
