using UnityEngine;
using System.Collections;
using UnityEngine.UI;
/// <summary>
/// Handles one stop on the tram's route. While the tram stays in this trigger with the slider at 0,
/// it plays the door animations, switches cameras, shows the childs objects and enables their
/// hoMove components. After a delay it restores the slider and the first camera, then enables
/// NextObjective or, if there is none, saves "completed" and loads GameOver. If the tram leaves
/// before stopping, a failure state is saved and GameOver loads 4 seconds later. Stops form a chain
/// through NextObjective.
/// </summary>
public class PickDropManager: MonoBehaviour {
	public GameObject Tram;
	public GameObject[] childs;
	public GameObject Slider_Obj;
	public GameObject OldCam;
	public GameObject NewCam;
	public GameObject NextObjective;
	public GameObject PreviousObjective;
	public GameObject ObjectiveStrip;
	public string ObjectiveText;

	/// <summary>
	/// Lets the doors play once per stay; OnTriggerExit resets it, so a new entry plays them again.
	/// </summary>
	private bool PLayDoorAnimation;
	/// <summary>
	/// Lets the strip text animation play at most once for this stop.
	/// </summary>
	private bool TextAnimation;
	/// <summary>
	/// Stays true until the stop is cleared in OnTriggerStay.
	/// </summary>
	public bool PlayAnimation = true;
	// Use this for initialization
	void Start () 
	{
		PlayAnimation = true;
		PLayDoorAnimation = true;
		TextAnimation = true;

		if(ObjectiveStrip!=null)
		{
			ObjectiveStrip.SetActive(true);
			// The text goes on the TextMesh of the strip's first child.
			ObjectiveStrip.transform.GetChild (0).GetComponent<TextMesh>().text = ObjectiveText;
		}
		if(PreviousObjective!=null)
		{
			// Hides the stop before this one, so it no longer reacts to the tram.
			PreviousObjective.SetActive(false);
		}

	}

	void OnTriggerStay(Collider col)
	{
		// A slider value of 0 counts as stopped; only then does the stop register, once.
		if(col.gameObject.tag.Equals("tram") && Slider_Obj.GetComponent<Slider>().value == 0 && PlayAnimation)
		{
			if(PLayDoorAnimation)
			{
				GameObject.Find("door").animation.Play ();
				GameObject.Find("door2").animation.Play ();
				PLayDoorAnimation = false;
			}

			// Hides this trigger's first child once the stop is made.
			gameObject.transform.GetChild(0).gameObject.SetActive(false);
			OldCam.SetActive(false);
			NewCam.SetActive(true);
			Slider_Obj.SetActive(false);
		    
			for(int i=0;i<childs.Length;i++)
			{
				childs[i].gameObject.SetActive(true);
				childs[i].gameObject.GetComponent<hoMove>().enabled = true;
			}
			// A stop named "PickPoint" waits 5.3 seconds before restoring the driving view; any
			// other stop waits 3.
			if(gameObject.name.Equals("PickPoint"))
			{
				StartCoroutine(Delay2());
			}
			else
			{
				StartCoroutine(Delay());
			}
			// Once cleared, a later stay does nothing and a later exit is not treated as a miss.
			PlayAnimation = false;
			if(TextAnimation && NextObjective!=null)
			{
				ObjectiveStrip.SetActive(true);
				ObjectiveStrip.transform.GetChild (0).GetComponent<TextMesh>().text = ObjectiveText;
			    ObjectiveStrip.animation.Play();
				TextAnimation = false;
			}
		}
	}
	void OnTriggerExit(Collider col)
	{
		PLayDoorAnimation = true;
		// The tram left without a cleared stop, so this counts as a miss.
		if(PlayAnimation)
		{
			PlayerPrefs.SetString("levelState","falied");
			PlayerPrefs.Save();
			ObjectiveStrip.transform.GetChild (0).GetComponent<TextMesh>().text = "You Missed Objective!!!";
		    ObjectiveStrip.animation.Play();
			// Pauses the tram's hoMove and hides the canvas-tagged object before GameOver loads.
			GameObject.FindWithTag("tram").GetComponent<hoMove>().Pause();
			GameObject.FindWithTag("canvas").SetActive(false);
			StartCoroutine(GameOver());
		}
	}
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(4);
		Application.LoadLevel("GameOver");
	}

	/// <summary>
	/// After 3 seconds, shows the slider again, hides the childs objects and sets both the slider
	/// value and the tram's hoMove speed to 0.
	/// </summary>
	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3);
		Slider_Obj.SetActive(true);
		for(int i=0;i<childs.Length;i++)
		{
			childs[i].gameObject.SetActive(false);
		}
		Slider_Obj.GetComponent<Slider>().value = 0;
		Tram.GetComponent<hoMove>().ChangeSpeed(0);
		OldCam.SetActive(true);
		NewCam.SetActive(false);
		if(NextObjective != null)
		{
			NextObjective.SetActive(true);
		}else
		{
			PlayerPrefs.SetString("levelState","completed");
			PlayerPrefs.Save();
			Application.LoadLevel("GameOver");
		}
	}
	/// <summary>
	/// Does the same steps as Delay, but after 5.3 seconds.
	/// </summary>
	IEnumerator Delay2()
	{
		yield return new WaitForSeconds(5.3f);
		Slider_Obj.SetActive(true);
		for(int i=0;i<childs.Length;i++)
		{
			childs[i].gameObject.SetActive(false);
		}
		Slider_Obj.GetComponent<Slider>().value = 0;
		Tram.GetComponent<hoMove>().ChangeSpeed(0);
		OldCam.SetActive(true);
		NewCam.SetActive(false);
		if(NextObjective != null)
		{
			NextObjective.SetActive(true);
		}else
		{
			PlayerPrefs.SetString("levelState","completed");
			PlayerPrefs.Save();
			Application.LoadLevel("GameOver");
		}
	}
}
