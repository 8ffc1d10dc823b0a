/*
 * GoRight advances the index and passes it to the Animator's Index integer.
 */
using UnityEngine;

public class ScrollMenuWithAnimator : MonoBehaviour {

	public int index;
	public bool beginDrag;
	public bool AllowFirstTap = true;

	public void GoRight(){
		index++;
		GetComponent<Animator> ().SetInteger ("Index", index);
	}
}
