/*
 * Holds the shared language and shop lines; closeShop raises OnShopClose for any subscribers.
 */
using UnityEngine;

public class ui : MonoBehaviour {

	public static SystemLanguage language = Application.systemLanguage ;
	public GameObject[] shopLine ;
	public event System.Action OnShopClose ;

	public void closeShop()
	{
		if(OnShopClose != null)
		{
			OnShopClose();
		}
	}
}
