/*
 * Escape toggles a confirmation popup that pauses the game through Time.timeScale; Yes quits the
 * application or loads targetScene, and No resumes play and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitPopup : PopupBase {
	
	public bool quitOnConfirm = true;
	public string targetScene = string.Empty;
	bool backIsDown;
	bool isOpened;
	// Use this for initialization
	void Start () {
		transform.Find ("popup/btnYes").GetComponent<Button>().onClick.AddListener(OnClickYes);	
		transform.Find ("popup/btnNo").GetComponent<Button>().onClick.AddListener(OnClickNo);	
	}
	
	void OnClickNo() {
		Time.timeScale = 1;
		Close();
		isOpened = false;
	}
	
	/// <summary>
	/// Time scale is restored first so the loaded scene does not start frozen.
	/// </summary>
	void OnClickYes() {
		Time.timeScale = 1;
		if (quitOnConfirm) {
			Application.Quit();
		} else {
			TransitionPanel.LoadLevel(targetScene);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// backIsDown blocks a second toggle until a frame with no fresh Escape press clears it.
		if (Input.GetKeyDown (KeyCode.Escape)  && !backIsDown) {
			backIsDown = true;
			if (isOpened) {
				Close();
				isOpened = false;
				Time.timeScale = 1;
			} else {
				Time.timeScale = 0;
				Open();
				isOpened = true;
			}
			
		} else if (!Input.GetKeyDown (KeyCode.Escape)) {
			backIsDown = false;
		}
	}
}
