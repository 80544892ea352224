/*
 * Forwards pointer down, up and click events to whatever delegates other code assigns, and ignores
 * each event whose delegate is null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAction : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler {
	public System.Action<PointerEventData> click;
	public System.Action<PointerEventData> down;
	public System.Action<PointerEventData> up;

	public void OnPointerClick(PointerEventData eventData) {
		if(click != null)
			click(eventData);
	}

	public void OnPointerDown(PointerEventData eventData) {
		if(down != null)
			down(eventData);
	}

	public void OnPointerUp(PointerEventData eventData) {
		if(up != null)
			up(eventData);
	}
}
