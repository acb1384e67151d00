using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// Touch steering button that writes to a shared virtual axis. ResetAxis maps "Left" to +1 and
/// "Right" to -1.
/// </summary>
public class LeftRightSteering : MonoBehaviour , IPointerDownHandler,IPointerUpHandler{

    public string axisName = "Horizontal";
    // Name of the horizontal axis to manage with these controls.
    public float axisValue = 1;
    // Amount to set the axis to when the button is pressed.
    public float responseSpeed = 3;
    // Speed at which the axis moves towards the value.
    public float returnToCentreSpeed = 3;
    // Speed at which the axis returns to zero.

    private float rotationValue;
    private bool pressed;
    private AxisTouchButton pairedWith;
    // Which button this one is paired with.
    private CrossPlatformInputManager.VirtualAxis steerAxis;


	public bool shouldRegister;

	void OnEnable () {
		// Reuses an axis already registered under this name, and creates one only if none exists.
		steerAxis = CrossPlatformInputManager.VirtualAxisReference(axisName);

		// if it doesn't exist create it
		if (steerAxis == null)
		{
		    steerAxis = new CrossPlatformInputManager.VirtualAxis(axisName);
		 
		}
		FindPairedButton();
	}                          
	
	// Update is called once per frame
	void Update () 
    {
		if (axisValue == 1) 
		{
			// Moves 0.1 per frame toward the sign of axisValue. The clamp applies only once the
			// value passes 1, so it settles between 1 and 1.1.
			rotationValue = rotationValue > 1 ? rotationValue = 1 : rotationValue+=0.1f;
		}	
		else
		{
			rotationValue = rotationValue < -1 ? rotationValue = -1 : rotationValue-=0.1f;
		}
		// Held, the axis follows rotationValue; released, it steps back toward 0 each frame.
		if (pressed)
			steerAxis.Update(rotationValue);
		else
			steerAxis.Update(Mathf.MoveTowards(steerAxis.GetValue, 0, returnToCentreSpeed*Time.deltaTime));
	}


    private void FindPairedButton()
    {
        // Find all the Axis Touch Buttons.
        var otherAxes = FindObjectsOfType(typeof (AxisTouchButton)) as AxisTouchButton[];

        if (otherAxes != null)
        {
            for (int i = 0; i < otherAxes.Length; i++)
            {
                // If several buttons share the axis name, the last one found becomes the pair.
                if (otherAxes[i].axisName == axisName && otherAxes[i] != this)
                    pairedWith = otherAxes[i];
            }
        }
    }
    public void OnPointerDown(PointerEventData data)
    {
        if (pairedWith == null)
            FindPairedButton();
        // The press itself moves the axis one step of responseSpeed*deltaTime; while held,
        // Update sets it to rotationValue.
        steerAxis.Update(Mathf.MoveTowards(steerAxis.GetValue, axisValue, responseSpeed*Time.deltaTime));
        pressed = true;
    }
    public void OnPointerUp(PointerEventData dFata)
    {
        pressed = false;
        steerAxis.Update(Mathf.MoveTowards(steerAxis.GetValue, 0, returnToCentreSpeed*Time.deltaTime));
    }
    
    /// <summary>
    /// The next OnEnable looks the axis up again or recreates it.
    /// </summary>
    void OnDisable()
    {
        // when disabling the object, remove the virtual axes from the cross platform input manager
        steerAxis.Remove();
    }
	
	/// <summary>
	/// Any button name other than "Left" or "Right" leaves axisValue unchanged.
	/// </summary>
	public void ResetAxis(UnityEngine.UI.Button button)
	{
		print (button.name);
		switch (button.name) 
		{
			case "Left":
			print ("Left -- (1)");
			axisValue = 1f;
			break;
			
			case "Right":
			print ("Right -- (-1)");
			axisValue = -1f;
			break;

		}
	}
}
