/*
 * Base for sliding popups: visibility is driven through a CanvasGroup's alpha and raycast
 * blocking, while Open and Close tween the required "popup" child between 500 units above and its
 * resting origin.
 */
using UnityEngine;

public class PopupBase : MonoBehaviour {
	public bool activeAtStart;
	bool openedRayCast;
	CanvasGroup group;
	GameObject popup;

	// Use this for initialization
	void Awake () {
		group = GetComponent<CanvasGroup>();
		if (group == null) {
			group = gameObject.AddComponent<CanvasGroup>();
		}
		// Remembers the raycast setting found at Awake so reopening restores it instead of forcing
		// true.
		openedRayCast = group.blocksRaycasts;
		popup = transform.Find ("popup").gameObject;
		if (activeAtStart) { 
			SetAsOpened();
		} else {
			SetAsClosed();
		}
	}
	
	public void Open() {	
		popup.transform.localPosition = new Vector3(0, 500, 0);
		TweenPosition.Begin(popup, 0.3f, Vector3.zero);		
		SetAsOpened();
	}
	
	public void Close() {		
		TweenPosition.Begin(popup, 0.3f, new Vector3(0, 500, 0)).Customize(UITweener.Method.EaseInOut, UITweener.Style.Once, 0.1f);		
		SetAsClosed();
	}
	
	private void SetAsOpened() {
		group.alpha =1;
		group.blocksRaycasts = openedRayCast;
	}
	
	private void SetAsClosed() {
		group.alpha =0;
		group.blocksRaycasts = false;
	}
}
