/*
 * Runs the prisoner transfer when a collider tagged Bus enters this trigger. Play is stopped, the
 * bus is snapped to this object's position and facing and frozen, and the prisoner is tweened from
 * pickPoint to dropPoint over 5 seconds. ClearObjective then unfreezes the bus, sets the game
 * state to Start and raises ObjectiveCleared.
 */
using UnityEngine;

public class PickDropController : MonoBehaviour
{
		public Camera pickDropCamera;
		GameObject busObj;
		public GameObject prisoner;
		public Transform pickPoint;
		public Transform dropPoint;
		bool prisionerPicked = false;
		bool prisionerDropped = false;
		public int pickDropCount = 1;
		public static bool destinationReached = false;

		public delegate void PickDropDelegate ();
		public static event PickDropDelegate ObjectiveCleared;

		void OnTriggerEnter (Collider col)
		{


				if (col.gameObject.tag.Equals ("Bus")) {
						GameManager.gameStatesEnum = GameManager.GameStates.Stopped;
						CanvasHandler.Instance.LoadCancas (false);
						float XZB = transform.position.x;
						float YZB = transform.position.z;
						pickDropCamera.gameObject.SetActive (true);
						busObj = col.gameObject;
						// Only x and z come from this trigger (YZB holds z), and the bus keeps its
						// own height.
						busObj.transform.position = new Vector3 (XZB, busObj.transform.position.y, YZB);
						busObj.transform.rotation = this.transform.rotation;
						// Kinematic so physics cannot move the bus during the sequence;
						// ClearObjective turns it back off.
						busObj.GetComponent<Rigidbody> ().isKinematic = true;
						prisoner.SetActive (true);
						prisoner.transform.position = pickPoint.transform.position;
						prisoner.transform.LookAt (dropPoint.transform.position);
						// Any count above 1 gives exactly two walks, because CallAnotherPrisoner
						// always chains to ClearObjective. For example, 3 still yields two.
						if (pickDropCount > 1) {
								iTween.MoveTo (prisoner, iTween.Hash ("x", dropPoint.transform.position.x, "y", dropPoint.transform.position.y, "z", dropPoint.transform.position.z, "time", 5, "onComplete", "CallAnotherPrisoner", "onCompleteTarget", this.gameObject));
						} else {
								iTween.MoveTo (prisoner, iTween.Hash ("x", dropPoint.transform.position.x, "y", dropPoint.transform.position.y, "z", dropPoint.transform.position.z, "time", 5, "onComplete", "ClearObjective", "onCompleteTarget", this.gameObject));
						}

				}

		}

		void CallAnotherPrisoner ()
		{
				prisoner.transform.position = pickPoint.transform.position;
				prisoner.transform.LookAt (dropPoint.transform.position);
				iTween.MoveTo (prisoner, iTween.Hash ("x", dropPoint.transform.position.x, "y", dropPoint.transform.position.y, "z", dropPoint.transform.position.z, "time", 5, "onComplete", "ClearObjective", "onCompleteTarget", this.gameObject));
		}

		void ClearObjective ()
		{
				busObj.GetComponent<Rigidbody> ().isKinematic = false;
				pickDropCamera.gameObject.SetActive (false);
				prisoner.SetActive (false);
				GameManager.gameStatesEnum = GameManager.GameStates.Start;

				// Raised directly, so it needs a subscriber by now; with none the call throws
				// NullReferenceException.
				ObjectiveCleared ();
		}	
}
