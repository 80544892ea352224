/*
 * Static LoadLevel stores the target scene and plays the Transition animation on the instance set
 * in Start; OnCanLoadLevel then hides the overlay, loads that scene and plays TransitionOut.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransitionPanel : MonoBehaviour {
	private static TransitionPanel instance;
	private static string nextLevel;
	
	public static void LoadLevel(string levelName) {		
		nextLevel = levelName;
		// Requires an instance whose Start has already run; a later call overwrites nextLevel.
		instance.StartTransition();
	}
	
	// Use this for initialization
	void Start () {
		GetComponent<Image>().enabled = false;
		TransitionPanel.instance = this;
	}
	
	public void StartTransition() {		
		GetComponent<Image>().enabled = true;
		GetComponent<Animator>().Play("Transition");
	}
	
	public void OnCanLoadLevel() {
		GetComponent<Image>().enabled = false;
        Application.LoadLevel(nextLevel);
        GetComponent<Animator>().Play("TransitionOut");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
