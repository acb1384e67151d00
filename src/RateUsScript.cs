/*
 * Each of the three dialog buttons closes this dialog and shows the game-over object. The like
 * button also saves "rated" under rateUsDialog and opens the rating link, and the feedback button
 * starts a feedback mail.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {
	
	public GameObject gameover;
	public DialogButton ilikeit;
	public DialogButton notNow;
	public DialogButton feedback;
	
	// Use this for initialization
	void Start () {
		
		
		ilikeit.TouchDown_Click_Event += rateUsAction;
		notNow.TouchDown_Click_Event += notNowAction;
		feedback.TouchDown_Click_Event += feedbackAction;
		
	}
	
	void rateUsAction(GameObject obj){
		
		PlayerPrefs.SetString("rateUsDialog", "rated");
		PlayerPrefs.Save ();
								
		AGameUtils.rateUsLink();
		gameover.SetActive(true);
		gameObject.SetActive(false);
		
	}
	
	void notNowAction(GameObject obj){
		
		gameover.SetActive(true);
		gameObject.SetActive(false);
		
	}
	
	void feedbackAction(GameObject obj){
		
		AGameUtils.SendFeedbackMail();
		gameover.SetActive(true);
		gameObject.SetActive(false);
		
	}
	
	
}
