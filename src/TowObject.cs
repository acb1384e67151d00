/*
 * Reads the stored "level" preference at start, activates that level's vehicle and sets it as the
 * connected body of this object's HingeJoint. Levels 1 and 8 use the car, levels 3 and 9 the jeep,
 * and levels 2, 5, 7 and 10 the bus. For any other level, such as 4 or 6, nothing is activated and
 * the joint is left unchanged.
 */
using UnityEngine;

public class TowObject : MonoBehaviour {

	public GameObject Bus, car, jeep;
	public Rigidbody Bus_rigid, car_rigid, jeep_rigid;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("level") == 1)
		{
			car.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = car_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 2)
        {
            Bus.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = Bus_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 3)
		{
			jeep.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = jeep_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 5)
		{
			Bus.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = Bus_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 7)
		{
			Bus.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = Bus_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 8)
		{
			car.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = car_rigid;
		}
		else if (PlayerPrefs.GetInt ("level") == 9)
		{
			jeep.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = jeep_rigid;
		}	
		else if (PlayerPrefs.GetInt ("level") == 10)
		{
			Bus.SetActive (true);
			GetComponent<HingeJoint> ().connectedBody = Bus_rigid;
		}
			
	}
	
	// Update is called once per frame
	void Update () {
	}
}
