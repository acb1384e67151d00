using UnityEngine;

/// <summary>
/// Drives either a pursuing policeman or the gangster, chosen by isGangster; the gangster's chase
/// state is shared statically.
/// </summary>
public class NavMashAgentScript : MonoBehaviour
{
	
	public Transform target;//variable for selecting target in the scene
	NavMeshAgent agent;//variable for ai navigation
	public bool isGangster; //tru if its a gangster
	GameObject machineGun;
	public GameObject player;

	bool gangsterReached = false;
	float distance;
	int distanceThreshold = 10;

	public enum GangsterStates {
		Start,
		Running,
		Blocked,
		Chased,
		Captured
	}

	/// <summary>
	/// Static, so it survives scene loads; restarting from PauseScipt resets it to Running before
	/// reloading.
	/// </summary>
	public static GangsterStates gangsterStatesEnum = GangsterStates.Running;

	// Use this for initialization
	void Start ()
	{
		agent = GetComponent<NavMeshAgent>();//set variable agent component 
		agent.enabled = true;
		if (!isGangster) {
			
			machineGun = GameObject.FindGameObjectWithTag("Gun"); 
		
		}

	}

		
	// Update is called once per frame
	void Update ()
	{
		//if its a policeman
		if (!isGangster && !GameManager.levelCleared) {
			distance = Vector3.Distance (transform.position, target.transform.position);
			machineGun.transform.LookAt (target.transform.position);

			if (GameManager.gameStatesEnum == GameManager.GameStates.Stopped) {
				agent.enabled = false;
				machineGun.SetActive (false);
			} else {
				// Stays stopped after a hit until the player is beyond the widened threshold.
				if (distance >= distanceThreshold)
					agent.enabled = true;
				machineGun.SetActive (true);
			}




			// On first contact the threshold widens from 10 to 15, and each contact costs the
			// player 0.2 health.
			if (distance < distanceThreshold) {
				if (agent.enabled) {
					distanceThreshold = 15;
					agent.enabled = false;
					// After 5 seconds the gangster counts as Blocked if the player has nearly
					// stopped.
					Invoke ("CheckPlayerSpeed", 5f);
					CanvasHandler.Instance.playerHealthVal -= 0.2f;
				}
			} else {
				if (agent.enabled) {
					agent.SetDestination (target.position);
				}
			}
		} 

		//if its a gangster
		if (isGangster) {
			agent.SetDestination (target.position);
			animation.Play ("Move_Sprint450");
			distance = Vector3.Distance (transform.position, player.transform.position);
			if (distance < 2) {
				if (gangsterStatesEnum != GangsterStates.Chased) {
					gangsterStatesEnum = GangsterStates.Chased;
					// Clearing isGangster makes the capture a one-time switch; disabling the script
					// keeps the policeman branch, which has no gun, from running.
					isGangster = false;
					enabled = false;
				}
			}
		}
	}

	void CheckPlayerSpeed ()
	{
		float playerSpeed = CanvasHandler.Instance.speedVal;
		// Both bounds treat speed within 0.03 of zero, either direction, as stopped.
		if (playerSpeed<0.03 && playerSpeed >-0.03) {
			gangsterStatesEnum=GangsterStates.Blocked;
		}
	}
}
