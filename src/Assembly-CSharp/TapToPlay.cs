/*
 * Advances the child scroll menu from its first page when the pointer is released, the menu allows
 * a first tap, and no drag is under way.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TapToPlay : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

	ScrollMenuWithAnimator scroll;

	void Awake () {
		scroll = GetComponentInChildren<ScrollMenuWithAnimator> ();
	}

	/// <summary>
	/// This is left empty, but Unity delivers pointer-up only to an object that also handles
	/// pointer-down.
	/// </summary>
	public void OnPointerDown (PointerEventData eventData)
	{
	}

	public void OnPointerUp (PointerEventData eventData){

	
		if (scroll.AllowFirstTap && scroll.index == 0 && scroll.beginDrag == false) {
			scroll.GoRight ();			
		}
	}
}
