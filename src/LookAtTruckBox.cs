using UnityEngine;

/// <summary>
/// Invisible trigger volume: while the player is inside, its camera is active at depth 2 and turns
/// to follow the object named "truck". Leaving the volume deactivates the camera.
/// </summary>
public class LookAtTruckBox : MonoBehaviour {
	public Camera cam;
	private UnityStandardAssets.Cameras.LookatTarget lt;
	// Use this for initialization
	void Start () {
		lt = cam.gameObject.AddComponent<UnityStandardAssets.Cameras.LookatTarget>();
		// Allows a full 360-degree turn.
		lt.m_RotationRange = new Vector2(0.0f, 360.0f);
		cam.gameObject.SetActive(false);
		this.GetComponent<MeshRenderer>().enabled = false;
	}
	
	void OnTriggerEnter(Collider other) { 
		if(other.tag == "Player"){

			cam.gameObject.SetActive(true);
			cam.depth = 2;
			lt.SetTarget(GameObject.Find("truck").transform);
			
		}
		
	}


	void OnTriggerExit(Collider other) { 
		if(other.tag == "Player"){
			cam.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}


}
