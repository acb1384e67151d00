/*
 * Each frame this casts a ray from rayOrigin along this object's own down axis, up to 10 units. On
 * hitting a collider tagged "trali" it shows destPipes and reports the objective.
 */
using UnityEngine;

public class CheckForTrali : MonoBehaviour 
{
	public CraneObjective craneObjective;
	public Transform rayOrigin;
	public GameObject destPipes;

	void Start () 
	{
	
	}

	void Update () 
	{
		Ray detectRay = new Ray(rayOrigin.position, -transform.up );
		Debug.DrawRay(detectRay.origin, detectRay.direction, Color.red );
		RaycastHit hitDetect;
		
		if( Physics.Raycast (detectRay, out hitDetect, 10.0f) )
		{
			Debug.Log("Ray hitting:" + hitDetect.collider.name );
			
			if( hitDetect.collider.tag == "trali" )
			{
				destPipes.SetActive(true);
				craneObjective.ObjectiveCompleted();
				// Disabling itself stops Update, so the objective is reported only once.
				gameObject.SetActive(false);
			}
		}
	}
}
