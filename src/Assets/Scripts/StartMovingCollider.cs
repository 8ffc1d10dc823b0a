/*
 * On the first player entry, calls Go on every listed entity that has a StopAndGo, then disables
 * itself.
 */
using UnityEngine;

public class StartMovingCollider : MonoBehaviour {
	[SerializeField]
	private GameObject[] entities;

	private StopAndGo[] sp;

	void Awake () {
		sp = new StopAndGo[entities.Length];

		for(int i = 0; i < sp.Length; i++){
			// Empty slots stay null and are skipped when Go is called.
			if(entities[i] != null){
				sp[i] = entities[i].GetComponent<StopAndGo>();		
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col) {
		if(col.CompareTag("Player")){
			for(int i = 0; i < sp.Length; i++){
				if(sp[i] != null)
					sp[i].Go();
			}

			gameObject.SetActive(false);
		}
	}
}
