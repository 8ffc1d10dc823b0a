/*
 * Gives the renderer a random sorting order. The max is exclusive, so the defaults yield 0 or 1.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class RandomizeSortingOrder : MonoBehaviour {

	public int min = 0;
	public int max = 2;

	// Use this for initialization
	void Start () {
		Renderer render = GetComponent<Renderer>();

		int index = Random.Range(min, max);
		render.sortingOrder = index;
	}
}
