/*
 * Cycles the active camera through the cameras array each time CameraSwitch is called, and sets
 * the Slider on Sliderr to 0 at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {
	
	public GameObject[] cameras;
	int currentIndex;
	bool FirstTime;
	public GameObject Tram;
	public Text SpeedoMeter;
	int MyConvertor;
	float ActualSpeed;
	public GameObject Bar;
	public GameObject Sliderr;
	public GameObject TramSound;
	// Use this for initialization
	void Start () {		
		currentIndex = 0;
		FirstTime = false;
		Sliderr.GetComponent<Slider>().value = 0;
	}

	/// <summary>
	/// With three cameras, the first call activates camera 0 without advancing. Later calls go 0→1,
	/// then 1→2. At index 3 cameras 1 and 2 are switched off and camera 0 is activated again.
	/// </summary>
	public void CameraSwitch()
	{
		if(FirstTime)
			currentIndex++;
		if(currentIndex<cameras.Length)
		{
			if(currentIndex>0)
			{
				cameras[currentIndex-1].SetActive(false);
			}
			
			cameras[currentIndex].SetActive(true);
			FirstTime = true;
			Debug.Log("inside");
		}
		else{
			for(int i=1;i<cameras.Length;i++)
			{
				cameras[i].gameObject.SetActive(false);
			}
			currentIndex = 0;
			
			cameras[currentIndex].SetActive(true);
		}
		Debug.Log ("Current_Index" + currentIndex);
		
	}
}
