/*
 * Refreshes a purchase button's price text and marks one frame-end after enable, after each
 * purchase flow, and after a successful billing connection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI ;
public class inAppProduct : MonoBehaviour {

	public string id ;
	public Button bt ;
	public Text tx ;
	public inApp inApp ;
	public GameObject lockMark;
	public GameObject haveMark;
	public bool consumable = true ;
	// Use this for initialization
	void Awake () {
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;

		SA_Singleton<UM_InAppPurchaseManager>.instance.addEventListener("on_billing_connect_finished", OnConnectFinished);
	}

	void OnEnable()
	{
		StartCoroutine("coDoubleCheck");
	}
	public void check()
	{
		tx.text = inApp.getPrice(id) ;
		// An empty price or a bare " $" locks the button and hides the price text.
		if(tx.text == string.Empty || tx.text == " $")
		{
			lockMark.SetActive(true);
			bt.interactable = false;
			tx.gameObject.SetActive(false);
			// The have mark is cleared in both branches, so only the owned check below can show
			// it.
			if(!consumable)haveMark.SetActive(false);
		}
		else
		{
			bt.interactable = true;
			lockMark.SetActive(false);
			tx.gameObject.SetActive(true);
			if(!consumable)haveMark.SetActive(false);
		}
		// Only non-consumables can show as owned; when inApp.check passes, the have mark replaces
		// the button and the price.
		if(consumable){}
		else if(inApp.check(id) )
		{
			bt.interactable = false;
			lockMark.SetActive(false);
			tx.gameObject.SetActive(false);
			haveMark.SetActive(true);
		}

	}

	IEnumerator coDoubleCheck()
	{
		yield return new WaitForEndOfFrame();
		check();
	}

	void OnPurchaseFlowFinishedAction (UM_PurchaseResult result) {
		check();
	}
	
	void OnConnectFinished(CEvent e) {
		UM_BillingConnectionResult result = e.data as UM_BillingConnectionResult;



		
		if(result.isSuccess) {
			check();
		} else {
			
		}
	}
}
