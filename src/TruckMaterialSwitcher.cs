using UnityEngine;

public class TruckMaterialSwitcher : MonoBehaviour {
	private bool fired = false;
	public Material normalMaterial;
	public Material firedMaterial;
	private GameObject fire;
	// Use this for initialization
	void Start () {
		fire = transform.Find("fire").gameObject;
		fire.SetActive(false);
	}
	
	public void Fire () {
		if(fired)
			return;
		fire.SetActive(true);
		fired = true;
	}

	public void Unfire () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}

}
