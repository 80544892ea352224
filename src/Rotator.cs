using UnityEngine;

public class Rotator : MonoBehaviour {
	public float speed = 180;
	private Transform container;
	// Use this for initialization
	void Start () {
		container = this.transform.GetChild(0);
	}
	
	// Update is called once per frame
	void Update () {
		container.Rotate(Vector3.up * speed * Time.deltaTime);
	}


}
