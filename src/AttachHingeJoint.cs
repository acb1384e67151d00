using UnityEngine;

public class AttachHingeJoint : MonoBehaviour
{

	/// <summary>
	/// Enabling or disabling this object links or unlinks the parts.
	/// </summary>
	public GameObject joint;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	//The two truck parts will be attached
	public void attach ()
	{
		joint.SetActive (true);
	}

	public void remove ()
	{
		joint.SetActive (false);
	}
}
