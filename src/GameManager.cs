/*
 * Runs one timed level. Start binds the HUD fields, the reset button and the truck, and resets the
 * shared GameResult for the loaded level. Update counts the clock down from
 * GameStatic.gameDuration until it reaches zero; then PauseVehicle stops the truck and opens the
 * time-up popup, and ResumeVehicle later adds time back. Pickups report through the static
 * instance, which is only set once Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using EVP;

public class GameManager : MonoBehaviour {
	private int nutsCount = 0;
	private float timeLeft = GameStatic.gameDuration;
	private Text timeField;
	private Text nutsField;
	private Transform truck;
	private Vector3 startPosition;
	private Quaternion startRotation;
	/// <summary>
	/// Gates the countdown in Update; it is false while the time-up popup is showing.
	/// </summary>
	private bool runing = true;
	public AudioClip nutsSound;
	public AudioClip starSound;

	
	private static GameManager instance;
	public static GameManager GetInstance(){
		return instance;
	}

	void Start () {
		Debug.Log(" ----- start game manager---------------");
		GameManager.instance = this;
		SoundManager.StopLoop();
		timeField = GameObject.Find("timeField").GetComponent<Text>();
		Debug.Log("timefield : "+ timeField);
		nutsField = GameObject.Find("nutsField").GetComponent<Text>();

		ButtonAction btnReset = GameObject.Find("btnReset").GetComponent<ButtonAction>();
		// OnClickReset returns the truck to the position and rotation captured just below.
		btnReset.click = OnClickReset;

		nutsField.text = "x0";
		truck = GameObject.Find("Truck").transform;
		startPosition = truck.position;
		startRotation = truck.rotation;

		GameStatic.gameResult.Reset(Application.loadedLevelName);
	}

	public void PauseVehicle(){
		VehicleController vehicleController = truck.GetComponent<VehicleController>();
		// Zero throttle with full brake halts the truck while its input component is disabled.
		vehicleController.throttleInput = 0.0f;
		vehicleController.brakeInput = 1.0f;
		truck.GetComponent<VehicleStandardInput>().enabled = false;
		this.runing = false;
		GameObject.Find("TimeCompletePopup").GetComponent<TimeCompletePopup>().Open();
	}

	public void ResumeVehicle(float incTimeLeft){	
		truck.GetComponent<VehicleStandardInput>().enabled = true;
		this.runing = true;
		timeLeft = timeLeft + incTimeLeft;
	}

	private void OnClickReset(PointerEventData evt){
		Debug.Log("click reset");
		truck.position = startPosition;
		truck.rotation = startRotation;
		truck.GetComponent<VehicleController>().ResetVehicle();
	}

	public void CollectNut(){
		nutsCount++;
		nutsField.text = "x" + nutsCount;
		GameStatic.gameResult.IncNutsCollected();

		AudioSource.PlayClipAtPoint(this.nutsSound, Vector3.zero);
	}

	public void CollectStar(string starName){
		AudioSource.PlayClipAtPoint(this.starSound, Vector3.zero);
		GameStatic.gameResult.CollectStar(starName);
	}

	public void CollectJerrycan(string jerrycanName){
		AudioSource.PlayClipAtPoint(this.starSound, Vector3.zero);
		GameStatic.gameResult.CollectJerrycan(jerrycanName);
		UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue() + 1);
		string loadedLevelName = Application.loadedLevelName;
		// The flag keyed by level name plus jerrycan name is registered before it is looked up and
		// set to true.
		BoolUserData.RegisterData(loadedLevelName + jerrycanName, false);
		BoolUserData.FindByName(loadedLevelName + jerrycanName).SetValue(true);
	}

	private void UpdateTime(){
		timeLeft = timeLeft - Time.deltaTime;
		// Shows whole seconds rounded down, so 3.7 seconds left displays "3".
		timeField.text = Mathf.Floor(timeLeft).ToString();
		if(timeLeft <= 0){
			timeLeft = 0;
			timeField.text = "0";	
			PauseVehicle();
		}
	}



	void Update () {
		if(runing)
			UpdateTime();
	}



}
