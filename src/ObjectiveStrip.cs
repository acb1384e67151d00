/*
 * Sets the strip's text from the saved level at start, then listens to
 * LevelObject.Objective_Complete while enabled. Each completion replaces the text with the
 * finished objective's ObjectiveText and plays the strip animation unless that objective is the
 * last one. When a pick-point objective leads into a crane objective, the crane help is queued,
 * and stipHidden later shows it and hides the ice help.
 */
using UnityEngine;

/* 
 * Script for manuplating the objective strip
 * word Objective is insterted by the script
 * and all the other objectives are set in the level script
 */

public class ObjectiveStrip : MonoBehaviour {
	
	public TextMesh textMesh;
	public GameObject iceHelp; 
	public GameObject craneHelp;
	
	/// <summary>
	/// True only between queuing help in showObjecitvieComplete and consuming it in stipHidden;
	/// helpObject is read only while this is true.
	/// </summary>
	private bool helpShown;
	private GameObject helpObject;
	
	void Start () {
		
		int i =PlayerPrefs.GetInt("level");
		// Levels outside 1 to 14, including 0 when no level is saved, leave the text mesh
		// unchanged.
		switch( i ) {
			case 1 :textMesh.text = "Objective: Tow Car at Destination";
					break;
			case 2 :textMesh.text = "Objective: Tow Bus at Destination";
					break;
			case 3 :textMesh.text = "Objective: Refuel the vehicle";
					break;
			case 4 :textMesh.text = "Objective: Tow Aeroplane at Destination";
					break;
			case 5 :textMesh.text = "Objective: Tow Bus at Destination";
					break;
			case 6 :textMesh.text = "Objective: Tow Aeroplane at Destination";
					break;
			case 7 :textMesh.text = "Objective: Tow Bus at Destination";
					break;
			case 8 :textMesh.text = "Objective:  Tow Car at Destination";
					break;
			case 9 :textMesh.text = "Objective: Tow Jeep at Destination";
					break;
			case 10 :textMesh.text = "Objective: Tow Bus at Destination";
					break;
			case 11 :textMesh.text = "Go to Highlighted point";
					break;
			case 12 :textMesh.text = "Go to Highlighted point";
					break;
			case 13 :textMesh.text = "Go to Highlighted point";
					break;
			case 14 :textMesh.text = "Go to Highlighted point";
					break;
			default :
				break;
		}
		
	}
	
	void OnEnable () {
		
		// Subscribing here and unsubscribing in OnDisable keeps the static event from reaching
		// this strip while it is disabled.
		LevelObject.Objective_Complete += showObjecitvieComplete;
		
	}
	
	
	void Update () {
	}
	
	void showObjecitvieComplete (GameObject objective){
		
		LevelObject l = objective.GetComponent<LevelObject>();
		if(!l.isLastObjective )
		{
			animation.Play();
		}
		textMesh.text = l.ObjectiveText;
			
		Debug.Log("showing objecitve completed strip:::"+ l.ObjectiveText + " objective name:"+l.GetType().Name);
		// Types are matched by name string, so a subclass of PickPointObjective does not match.
		if(l.GetType().Name == "PickPointObjective"){
			
			Debug.Log("showing objecitve help PickPointObjective");
			PickPointObjective po = objective.GetComponent<PickPointObjective>();
			
			if(po.next!=null && po.next.GetComponent<LevelObject>().GetType().Name=="CraneObjective"){
				Debug.Log("showing objecitve help for next obective RemoveIceObjective");
				helpObject = craneHelp;
				helpShown = true;
			}
		}
		if(l.GetType().Name == "RemoveIceObjective"){
			Debug.Log("showing objecitve help RemoveIceObjective");
			
		}
		if(l.GetType().Name == "CraneObjective"){
			Debug.Log("showing objecitve help CraneObjective");
			
		}
		
	}
	
	
	
	void OnDisable () {
		LevelObject.Objective_Complete -= showObjecitvieComplete;
		animation.Stop();
		
	}
	
	/// <summary>
	/// Called once the strip animation hides; shows the queued help in place of the ice help, once per
	/// queue.
	/// </summary>
	public void stipHidden(){
		Debug.Log("Objective strip hidden now show help if needed");
		if(helpShown){
			helpObject.SetActive(true);
			iceHelp.SetActive(false);
			helpShown = false;
			
		}
		
	}
	
}
