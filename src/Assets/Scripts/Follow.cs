/*
 * Keeps this object's x a fixed offset ahead of Elvin in LateUpdate. It switches for good to a
 * no-op once Elvin's gameEnded is true.
 */
using UnityEngine;
using elvin.characters.elvin;

public class Follow : MonoBehaviour
{
	public Elvin target;
	public float lookAheadFactor = 0.5f;
	
	private Vector3 move = Vector3.zero;
	
	private delegate void UpdateFunction();
	private UpdateFunction follow;
	private UpdateFunction idle;
	private UpdateFunction current;
	
	void Start() {
		target = GameObject.Find("Elvin").GetComponent<Elvin>();

		follow = delegate() {
			if(!target.gameEnded){
				move = transform.position;
				// Only x follows, so y and z stay put. With target x 10 and factor 0.5 the result
				// is 10.5.
				move.x = target.transform.position.x + lookAheadFactor;
				transform.position = move;	
			} else {
				current = idle;
			}
		};
		
		idle = delegate() {};
		
		current = follow;
	}
	
	// LateUpdate is called once per frame
	void LateUpdate () {
		// LateUpdate runs after the frame's other Updates, so Elvin's position is already final
		// for the frame.
		current();
	}
}
