using UnityEngine;

public class inApp : MonoBehaviour {

	void Start () {
		UM_InAppPurchaseManager.instance.Connect();
	}

	// Empty while billing has not connected or doesn't know the product.
	public string getPrice(string id)
	{
		string price ;
		if(!UM_InAppPurchaseManager.instance.IsConnected || !UM_InAppPurchaseManager.instance.prices.TryGetValue(id, out price))
		{
			return string.Empty ;
		}
		return price + " $" ;
	}

	public bool check(string id)
	{
		return UM_InAppPurchaseManager.instance.IsProductPurchased(id) ;
	}

	// The product button's tap.
	public void buy(string id)
	{
		UM_InAppPurchaseManager.instance.Purchase(id) ;
	}
}
