using UnityEngine;

public class GAScreen : MonoBehaviour {
	public string screenName = string.Empty;
	// Use this for initialization
	void Start () {
		GAProxy.LogScreen(screenName);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
