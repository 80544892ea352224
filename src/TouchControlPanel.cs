/*
 * Turns four on-screen buttons into the cross-platform Horizontal and Vertical virtual axes:
 * ButtonAction down and up callbacks set held flags, and Update eases each axis toward -1, 0 or 1
 * from those flags. OnEnable must bind the axes before Update reads them.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchControlPanel : MonoBehaviour {
	
	/// <summary>
	/// Public held-state flags, true between a button's down and up callbacks.
	/// </summary>
	public bool leftIsDown;
	public bool rightIsDown;
	public bool forwardIsDown;
	public bool backIsDown;
	private CrossPlatformInputManager.VirtualAxis horizontalAxis; // Reference to the joystick in the cross platform input
    private CrossPlatformInputManager.VirtualAxis verticalAxis; // Reference to the joystick in the cross platform input
    /// <summary>
    /// Maximum change of an axis per second; at 5, a full swing from 0 to 1 takes 0.2 s.
    /// </summary>
    private float responseSpeed = 5;
	// Use this for initialization
	void Start () {
		// Each of the four child buttons needs a ButtonAction component, whose down and up
		// delegates are replaced here.
		transform.Find("btnRight").GetComponent<ButtonAction>().down = this.OnClickRight;
		transform.Find("btnRight").GetComponent<ButtonAction>().up = this.OnUpRight;
				
		transform.Find("btnLeft").GetComponent<ButtonAction>().down = this.OnClickLeft;
		transform.Find("btnLeft").GetComponent<ButtonAction>().up = this.OnUpLeft;
		
		transform.Find("btnAccelerate").GetComponent<ButtonAction>().down = this.OnClickForward;
		transform.Find("btnAccelerate").GetComponent<ButtonAction>().up = this.OnUpForward;

		transform.Find("btnBrake").GetComponent<ButtonAction>().down = this.OnClickBack;
		transform.Find("btnBrake").GetComponent<ButtonAction>().up = this.OnUpBack;
	}
	
	private void OnClickForward(PointerEventData data) {
		Debug.Log("click forward");
 		forwardIsDown = true;
	}
	
	private void OnUpForward(PointerEventData data) {
 		forwardIsDown = false;
	}
	
	private void OnClickBack(PointerEventData data) {
 		backIsDown = true;
	}
	
	private void OnUpBack(PointerEventData data) {
 		backIsDown = false;
	}
	
	private void OnClickRight(PointerEventData data) {
		rightIsDown = true;
	}
	
	private void OnUpRight(PointerEventData data) {
		rightIsDown = false;
	}
	
	private void OnClickLeft(PointerEventData data) {
		leftIsDown = true;
	}
	
	private void OnUpLeft(PointerEventData data) {
		leftIsDown = false;
	}

	/// <summary>
	/// Reuses an axis already registered under the same name, so several panels or repeated enables
	/// share one axis instead of registering a duplicate.
	/// </summary>
	void OnEnable()
    {
        // create mapping for horizontal axis
        if (!CrossPlatformInputManager.AxisExists("Horizontal"))
        {
            horizontalAxis = new CrossPlatformInputManager.VirtualAxis("Horizontal");
            CrossPlatformInputManager.RegisterVirtualAxis(horizontalAxis);
        } else {
            horizontalAxis = CrossPlatformInputManager.VirtualAxisReference("Horizontal");
        }
        // create mapping for vertical axis 
        if (!CrossPlatformInputManager.AxisExists("Vertical"))
        {
            verticalAxis = new CrossPlatformInputManager.VirtualAxis("Vertical");
            CrossPlatformInputManager.RegisterVirtualAxis(verticalAxis);
        } else {
            verticalAxis = CrossPlatformInputManager.VirtualAxisReference("Vertical");
        }
    }
	
	// Update is called once per frame
	void Update () {
		// Left wins when both steering buttons are held, so the target is -1.
		float val = 0;
        if (leftIsDown)
        {
        	val = -1;
        } else if (rightIsDown)
        {
        	val = 1;
        }
		// move the horizontal axis from the current value to the target axis (-1, 0 or 1)
        float delta = Mathf.MoveTowards(horizontalAxis.GetValue, val, responseSpeed*Time.deltaTime);
        // update the joystick mapping to match
        horizontalAxis.Update(delta);
        
        // Accelerate wins over brake when both are held; at 60 fps each frame moves the axis by
        // 5/60, about 0.083, toward the target.
        val = 0;
        if (forwardIsDown)
        {
        	val = 1;
        } else if (backIsDown)
        {
        	val = -1;
        }
        // Releasing both buttons eases the axis back to 0 at the same rate.
        delta = Mathf.MoveTowards(verticalAxis.GetValue, val, responseSpeed*Time.deltaTime);
        verticalAxis.Update(delta);
	}
}
