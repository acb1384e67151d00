/*
 * Holds two truck objects and can show either one by activating it. PlayAnimation only waits two
 * seconds and then ends.
 */
using UnityEngine;
using System.Collections;

public class BroadCast : MonoBehaviour
{
		public GameObject OilTruck;
		public GameObject CarTruck;

		void PlayOilAnimation ()
		{
				OilTruck.SetActive (true);
		}

		void PlayCarTruckAnimation ()
		{
				CarTruck.SetActive (true);
		}

		IEnumerator PlayAnimation ()
		{
				yield return new WaitForSeconds (2);
		}
}
