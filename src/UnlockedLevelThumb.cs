using UnityEngine;
using UnityEngine.UI;

public class UnlockedLevelThumb : MonoBehaviour {
	public Sprite[] levelThumbs;
	// Use this for initialization
	void Start () {
	}
	
	public void SetLevelThumb(string levelName) {
		for (int i = 0; i < levelThumbs.Length; i++) {
			Sprite spr = levelThumbs[i];
			if (spr.name == levelName) {
				GetComponent<Image>().sprite = spr;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
