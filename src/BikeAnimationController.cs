using UnityEngine;

public class BikeAnimationController : MonoBehaviour
{
	public Animation animationComponent;
	public Animator animatorComponent;

	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Read every frame. At zero steer neither crossfade runs, so the last clip keeps playing.
		float steer = Input.GetAxis ("Horizontal");
		float throttle = Input.GetAxis ("Vertical");
		
		if (steer > 0f) {
			steerLeft (steer);//bike seems to be turning in the other direction of wheel angle
		}
		
		if (steer < 0) {
			steerRight (steer);
		}
	}

	public void animateIdel ()
	{
		// Clip names must match the clips on animationComponent exactly, including "Idel".
		animationComponent.CrossFade ("Idel");
	}

	public void animateReverse ()
	{
		animationComponent.CrossFade ("reverseAnimationClip");
	}

	public void animateSteer (float steerAngle, float maximumSteer)
	{
		if (steerAngle < 0 && steerAngle < maximumSteer) {
			steerLeft (-(steerAngle / maximumSteer));
		}
		
		if (steerAngle > 0 && steerAngle <= maximumSteer) {
			steerRight (steerAngle / maximumSteer);
		}
	}

	private void steerLeft (float speed)
	{
		animationComponent.CrossFade ("DriveLeft");
	}

	private void steerRight (float speed)
	{
		animationComponent.CrossFade ("DriveRight");
	}
}
