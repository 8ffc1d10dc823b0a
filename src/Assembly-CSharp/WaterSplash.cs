/*
 * Sits on the player object and handles its first contact with a Water or Lava trigger. It flags
 * Elvin as killed by water, draws the sprite behind the water, spawns the matching splash at the
 * surface, plays the chof sound, and removes the splash after 0.5 seconds. Later contacts do
 * nothing because times stays at 1.
 */
using UnityEngine;
using elvin.characters.elvin;

public class WaterSplash : MonoBehaviour {

	public GameObject splashPrefab;
	public GameObject lavaPrefab;

	public SpriteRenderer elvinRenderer;

	int times;

	Transform waterTransform;
	/// <summary>
	/// This is static, so it is filled from the Elvin component of the first WaterSplash that
	/// starts and shared by later instances.
	/// </summary>
	static Elvin elvin;

	void Start(){
		if (elvin == null) {
			elvin = GetComponent<Elvin> ();	
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		bool water = col.gameObject.CompareTag ("Water");
		bool lava = col.gameObject.CompareTag ("Lava");

		if (water || lava) {
			if (times == 0) {
				elvin.killedByWater = true;

				times = 1;

				elvinRenderer.sortingLayerName = "Water";
				elvinRenderer.sortingOrder = -100;

				waterTransform = col.GetComponent<Transform> ();
				// The splash uses the player's x and the water object's y and z.
				Vector3 contact = new Vector3 (transform.position.x, waterTransform.transform.position.y,waterTransform.transform.position.z);

				GameObject particle = null;

				// The water's z plus 0.1 is added to the current z. For example, a player at z 0
				// touching water at z 1 ends at z 1.1.
				transform.position = transform.position + new Vector3(0,0,contact.z+0.1f);


				if(water)
					particle = Instantiate (splashPrefab, contact, Quaternion.identity);
				else if(lava)
					particle = Instantiate (lavaPrefab, contact, Quaternion.identity);

				SoundFX.instance.PlayFX(SoundFX.instance.chof);

				Destroy(particle, 0.5f);

			}
		}
	}
}
