/*
 * Maps two inputs onto a crane's TruckAnimator every frame. The slider's local y drives index 0,
 * the joystick's y drives index buttonIndex, and the joystick's x drives index 2, the horizontal
 * swing. Each value is scaled by speedOffset and passed to AnimateArms as a speed. The target
 * animator can be swapped through SelectDigger or setCrane.
 */
using UnityEngine;

public class RotationControlScript : MonoBehaviour 
{
	public GameObject digger;
	public GameObject lifter;
	private TruckAnimator TruckAnimatorObj;
	/// <summary>
	/// Nothing in this class changes this field, so Start always takes the digger's animator.
	/// </summary>
	private bool diggerSelected = true;

	public JoyStick joyStick;
	public Transform slider;

	private int buttonIndex;

	/// <summary>
	/// Example: a joystick y of 0.5 becomes a speed of 0.0000005.
	/// </summary>
	public float speedOffset = 0.000001f;

	// Use this for initialization
	void Start () 
	{
		if( diggerSelected )
		{
			TruckAnimatorObj = (TruckAnimator) digger.GetComponent("TruckAnimator");
		}
		else
		{
			TruckAnimatorObj = (TruckAnimator) lifter.GetComponent("TruckAnimator");
		}

		// Joystick y drives index 1, leaving index 0 to the slider.
		buttonIndex = 1;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// All three state methods forward the same call, so these sign checks choose a method name
		// but not a different result.
		if(slider.localPosition.y < 0) 
			joystickStateDownCrane1Part1( 0 , slider.localPosition.y );
		else if( slider.localPosition.y > 0 ) 
			joystickStateUpCrane1Part1( 0 , slider.localPosition.y );
		else 
			joystickStateZeroCrane1Part1( 0 , slider.localPosition.y );
		
		if(joyStick.GetPosition().y < 0) 
			joystickStateDownCrane1Part1( buttonIndex , joyStick.GetPosition().y );
		else if(joyStick.GetPosition().y > 0) 
			joystickStateUpCrane1Part1( buttonIndex , joyStick.GetPosition().y );
		else 
			joystickStateZeroCrane1Part1( buttonIndex , joyStick.GetPosition().y );

		if(joyStick.GetPosition().x < 0) 
			joystickStateDownCrane1Part1( 2 , joyStick.GetPosition().x );
		else if(joyStick.GetPosition().x > 0) 
			joystickStateUpCrane1Part1( 2 , joyStick.GetPosition().x );
		else 
			joystickStateZeroCrane1Part1( 2 , joyStick.GetPosition().x );
	}

	public void SelectDigger( bool shouldSelect )
	{
		if( shouldSelect) 
		{
			Debug.Log ("selecting digger");
			TruckAnimatorObj = digger.GetComponent<TruckAnimator>();
		} 
		else 
		{
			Debug.Log ("selecting lifter");
			TruckAnimatorObj = lifter.GetComponent<TruckAnimator>();
		}
	}
	public void setCrane(TruckAnimator tempCrane)
	{
		// Passing null throws here, before the assignment.
		Debug.Log ("Setting Crane instance id:"+tempCrane.GetInstanceID ());
		TruckAnimatorObj = tempCrane;
	}


	/// <summary>
	/// Zero input gives speed 0, which pauses that clip, or leaves the swing angle unchanged for
	/// index 2.
	/// </summary>
	public void joystickStateZeroCrane1Part1( int index, float speed )
	{
		if( TruckAnimatorObj != null )
			TruckAnimatorObj.AnimateArms( index, (speed * speedOffset) );		
	}

	public void joystickStateUpCrane1Part1( int index, float speed )
	{
		if( TruckAnimatorObj != null )
			TruckAnimatorObj.AnimateArms( index, (speed * speedOffset) );
	}
	
	public void joystickStateDownCrane1Part1( int index, float speed )
	{
		if( TruckAnimatorObj != null )
			TruckAnimatorObj.AnimateArms( index, (speed * speedOffset) );
	}
}
