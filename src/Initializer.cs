using UnityEngine;

public class Initializer : MonoBehaviour {
	private int totalComponents = 0;
	public string levelToRedirect = "home";

	void Start () {
		DontDestroyOnLoad(this.gameObject);
		UserDatas.init();

		// Counts the other MonoBehaviours on this object. Each one answers Initialize with
		// ComponentInitialized, and the last answer loads levelToRedirect.
		totalComponents = GetComponents(typeof(MonoBehaviour)).Length -1;

		SendMessage("Initialize");
	}

	private void ComponentInitialized(){
		totalComponents--;

		if(totalComponents == 0){
			Application.LoadLevel(levelToRedirect);
		}
	}
}
