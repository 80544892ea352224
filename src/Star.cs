using UnityEngine;

public class Star : MonoBehaviour {
	// Use this for initialization
	void Start () {
		this.gameObject.SetActive(!BoolUserData.FindByName(Application.loadedLevelName + this.name).GetValue());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) { 
		if(other.tag == "Player"){
			// GA log collect star
			GAProxy.googleAnalytics.LogEvent("star collected", Application.loadedLevelName, this.gameObject.name, 1);

			GameManager.GetInstance().CollectStar(this.name);
			this.gameObject.SetActive(false);
		}
		
		
	}


}
