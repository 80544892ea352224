/*
 * End-of-level score screen: it reveals stars from the last game result, counts the collected nuts
 * down into the level's saved total, saves nuts and stars, and unlocks the next level when the
 * total reaches its target. Replay and Home stay hidden until counting ends and an ad is
 * displayed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScorePanel : MonoBehaviour {
	
	private GameObject newLevelUnlockedPopup;
	
	// Use this for initialization
	void Start () {
		SoundManager.ResumeLoop();
		// Runs before SaveDatas, so the saved star flags still reflect only earlier plays.
		initStar("Star0");
		initStar("Star1");
		initStar("Star2");

		newLevelUnlockedPopup = GameObject.Find("NewLevelUnlockedPopup");

		transform.Find("btnReplay").GetComponent<Button>().onClick.AddListener(OnClickReplay);
		transform.Find("btnHome").GetComponent<Button>().onClick.AddListener(OnClickHome);	
		// The coroutine runs synchronously up to its first yield, so it reads the saved total
		// before SaveDatas below adds this run's nuts; swapping these calls would count the new
		// nuts twice on screen.
		StartCoroutine(CountNuts());

		SaveDatas();

	}
	
	void OnClickHome() {		
		TransitionPanel.LoadLevel ("home");
	}

	void OnClickReplay() {
		TransitionPanel.LoadLevel (GameStatic.gameResult.GetLevelName());
	}

	void SaveDatas() {
		/**
		 * Save Nuts
		 */
		string levelName = GameStatic.gameResult.GetLevelName();
		int nutsCollected = GameStatic.gameResult.GetNutsCollected();
		// Nuts accumulate across plays: 40 saved plus 12 collected stores 52.
		int oldCollected = IntUserData.FindByName(GameStatic.gameResult.GetLevelName()+"Nuts").GetValue();
		IntUserData.FindByName(levelName+"Nuts").SetValue(oldCollected + nutsCollected);

		/**
		 * Save Stars
		 */
		for (int i = 0; i < GameStatic.gameResult.GetStarsCollected().Count; i++) {					
			Debug.Log("star collected ::: "+levelName+GameStatic.gameResult.GetStarsCollected()[i]);
			// Each key is the level name followed by the star name, such as Star1, the same key
			// initStar checks.
			BoolUserData.FindByName(levelName+GameStatic.gameResult.GetStarsCollected()[i]).SetValue(true);
		}
	}

	IEnumerator CountNuts()
	{
		string levelName = GameStatic.gameResult.GetLevelName();
		int count = GameStatic.gameResult.GetNutsCollected();
		int v = count;
		Text countField = transform.Find("collectedField").GetComponent<Text>();
		countField.text = v.ToString();
		GameObject btnReplay = transform.Find("btnReplay").gameObject;		
		btnReplay.SetActive(false);
		GameObject btnHome = transform.Find("btnHome").gameObject;		
		btnHome.SetActive(false);
		Text totalField = transform.Find("totalField").GetComponent<Text>();
        int oldCollected = IntUserData.FindByName(GameStatic.gameResult.GetLevelName() + "Nuts").GetValue();
	 	totalField.text = oldCollected +"/<color=#ff8400ff>" + GameStatic.GetNutsTarget(levelName) + "</color>";
		yield return new WaitForSeconds(1);
        
		if (count > 0)
		{
			// Counting takes about one second in total, or three when there are more than 15 nuts:
			// 10 nuts tick every 0.1 s, and 30 nuts also tick every 0.1 s, for 3 s.
			float delay = 1f / count;
			if (count> 15) {
				delay = 3f / count;
			}
			for (int i = 0; i < count; i++)
			{
				v--;
				countField.text = v.ToString();
                oldCollected++;
                totalField.text = oldCollected + "/<color=#ff8400ff>" + GameStatic.GetNutsTarget(levelName) + "</color>";
				totalField.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
				TweenScale.Begin(totalField.gameObject, delay * 0.8f, Vector3.one);
				yield return new WaitForSeconds(delay);
			}


			/**
			 * new level unlocked
			 */
			string nextLevelName = GameStatic.GetNextLevelName(levelName);
			if (nextLevelName != null) { 
		        // Unlocks only if the total now meets the target and the next level is still
		        // locked, so the popup appears once per level.
		        if (oldCollected >= GameStatic.GetNutsTarget(levelName) && BoolUserData.FindByName(nextLevelName + "Locked").GetValue())
				{
					yield return new WaitForSeconds(1);
					newLevelUnlockedPopup.GetComponent<NewLevelUnlockedPopup>().Open(levelName);
					// The score panel is hidden, leaving the unlock popup in view.
					gameObject.SetActive(false);
					BoolUserData.FindByName(nextLevelName + "Locked").SetValue(false);
				}
			}
		}

		//Show the buttons
		GameObject.Find("admob").GetComponent<AdmobDisplayer>().DisplayAd();
		btnReplay.SetActive(true);
		btnHome.SetActive(true);

        
	}

    void initStar(string starName)
    {
        string levelName = GameStatic.gameResult.GetLevelName();
        List<string> starsCollected = GameStatic.gameResult.GetStarsCollected();
        GameObject star = transform.Find(starName).gameObject;
        // A star already saved for this level shows at once; a star first collected in this run
        // fades in and shrinks from 1.6 to its original scale; any other star is hidden.
        if (BoolUserData.FindByName(levelName + starName).GetValue())
        {
			star.SetActive (true);
		} else if (starsCollected.Contains(starName))
		{							
			star.SetActive(true);
			Debug.Log ("new collected star found !!");
			star.GetComponent<CanvasGroup>().alpha = 0;
			Vector3 initScale = star.transform.localScale;
			star.transform.localScale = new Vector3(1.6f, 1.6f, 1f);
					
			TweenScale.Begin(star, 0.2f, initScale).Customize(2.5f);	
			TweenAlpha.Begin(star, 0.2f, 1).Customize(2.5f);	
		} else {
			star.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
