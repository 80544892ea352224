using UnityEngine;
using System.Collections;

/// <summary>
/// Blinking mine that goes off once, on the first collider to enter its trigger. After a 0.8-second
/// delay it blasts the Truck, sets it on fire and swaps its mesh for the explosion.
/// </summary>
public class Mine : MonoBehaviour {
	private bool explosed = false;
	private GameObject explosion;
	private GameObject mine;
	private GameObject light;
	private float t;
	// Use this for initialization

	void Awake(){
		explosion = this.transform.Find("explosion").gameObject;
		explosion.SetActive(false);
		mine = this.transform.Find("mine").gameObject;
		light = this.transform.Find("light").gameObject;
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(this.explosed)
			return;



		float del = 0.3f;
		t = t + Time.deltaTime;
		// One blink cycle lasts 0.6 seconds: the light is on for the first 0.3, off for the next
		// 0.3, then t restarts.
		if(t > 0 && t < del){
			light.SetActive(true);
		}

		if(t > del && t < del * 2){
			light.SetActive(false);
		}

		if(t > del * 2){
			t = 0;
		}
	
	}



	void OnTriggerEnter(Collider other) { 
		if(this.explosed)
			return;

		this.explosed = true;
		light.SetActive(false);
		StartCoroutine(Explode());

		this.GetComponent<AudioSource>().Play();

	}

	private IEnumerator Explode(){
		yield return new WaitForSeconds(0.8f);
		Rigidbody rb = GameObject.Find("Truck").GetComponent<Rigidbody>(); 
		rb.GetComponent<TruckMaterialSwitcher>().Fire();
		// The force acts within a radius of 23 units, with an upward modifier of 10.
		rb.AddExplosionForce(3928000, this.transform.position, 23, 10.0F);
		mine.SetActive(false);
		explosion.SetActive(true);
	}
}
