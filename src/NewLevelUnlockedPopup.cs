/*
 * Announces the next level: Open shows that level's thumbnail before sliding the popup in, and
 * Play loads the level after the one in the last game result.
 */
using UnityEngine;
using UnityEngine.UI;


public class NewLevelUnlockedPopup : PopupBase {
	// Use this for initialization
	void Start () {		 
		// button callback
		transform.Find ("popup/btnPlay").GetComponent<Button>().onClick.AddListener(OnClickPlay);		
	}

	private void OnClickPlay() {
        Debug.Log("on click play");
        // The target is recomputed from GameStatic.gameResult, not from the name given to Open, so
        // both must refer to the same level.
        string nextLevelName = GameStatic.GetNextLevelName (GameStatic.gameResult.GetLevelName());
		TransitionPanel.LoadLevel(nextLevelName);
	}
	
	public void Open(string currentLevelName) {
		string nextLevelName = GameStatic.GetNextLevelName (currentLevelName);
		UnlockedLevelThumb thumb = transform.Find ("popup/UnlockedLevelThumb").GetComponent<UnlockedLevelThumb>();
		thumb.SetLevelThumb(nextLevelName);
		Open ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
