/*
 * Reads the saved level from PlayerPrefs, shows it in the level text and activates that level's
 * scene objects. Levels 4 and 6 enable only FlugTowAnimation, while levels 1 to 3, 5 and 7 to 10
 * enable the tow truck with its 2D and main cameras. Any other value activates nothing, including
 * 0, which GetInt returns when no level is saved. FlugTruck and the Flug cameras are never
 * activated here.
 */
using UnityEngine;

public class NewManager : MonoBehaviour {
	
	public GameObject TowTruck;
	public GameObject FlugTruck;
	public GameObject Plow_2dCamera;
	public GameObject Flug_2dCamera;
	public GameObject TowMainCam;
	public GameObject FlugMainCam;
	public TextMesh level;
	public GameObject FlugTowAnimation;
	
	// Use this for initialization
	void Start () {
		
		// The text is set even for levels that match no branch below, such as 11 and above.
		level.text = PlayerPrefs.GetInt("level").ToString();
		
		if(PlayerPrefs.GetInt("level")==1)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		 if(PlayerPrefs.GetInt("level")==2)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		 if(PlayerPrefs.GetInt("level")==3)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		 if(PlayerPrefs.GetInt("level")==4)
		{
			// Level 4 is one of the two levels that leave the tow truck and its cameras off.
			FlugTowAnimation.SetActive(true);
		}
		else
		 if(PlayerPrefs.GetInt("level")==5)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		 if(PlayerPrefs.GetInt("level")==6)
		{
			FlugTowAnimation.SetActive(true);
		}
		else 
		if(PlayerPrefs.GetInt("level")==7)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		if(PlayerPrefs.GetInt("level")==8)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		if(PlayerPrefs.GetInt("level")==9)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
		else
		if(PlayerPrefs.GetInt("level")==10)
		{
			TowTruck.SetActive(true);
			Plow_2dCamera.SetActive(true);
			TowMainCam.SetActive(true);
		}
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
