using UnityEngine;

public class Ecrou : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other) { 
		if(other.tag == "Player"){
			
			GameManager.GetInstance().CollectNut();
			this.gameObject.SetActive(false);
		}

		
	}

	
}
