// Plain stand-in for the in-app store (can't be had here). It answers unpaid: a purchase or a restore is only
// logged and raises no success event. Only a test's own call to ReportCompleted reports a completed purchase.
using UnityEngine;

public class StoreScript : MonoBehaviour
{
	public event System.Action<string> OnSuccessfullPurchase_Event;
	public event System.Action<string> OnSuccessfullRestore_Event;

	public void PurchaseProduct (string sku) { Debug.Log ("Store: purchase " + sku + " not paid"); }
	public void RestoreProducts () { Debug.Log ("Store: nothing to restore"); }

	// For tests only: no start, setting or example calls it.
	public void ReportCompleted (string sku, bool restored)
	{
		System.Action<string> handler = restored ? OnSuccessfullRestore_Event : OnSuccessfullPurchase_Event;
		if (handler != null)
			handler (sku);
	}
}
