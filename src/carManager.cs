/*
 * Fills parallel car and sample arrays from each shop line's saved pick, on Awake and again
 * whenever the shop closes, so that sampleToCar can map a sample to its car.
 */
using UnityEngine;

public class carManager : MonoBehaviour {

	public GameObject[] ar_car;
	public GameObject[] ar_sampleCar;
	
	public ui ui ;

	void Awake()
	{
		loadUseCar();
		ui.OnShopClose += HandleOnShopClose ;
	}

	void HandleOnShopClose ()
	{
	 	loadUseCar();
	}

	public GameObject sampleToCar(GameObject slotCar)
	{
		GameObject car = null ;
		// Index i in ar_sampleCar pairs with index i in ar_car; returns null if no sample matches.
		for (int i = 0; i < ar_sampleCar.Length; i++) {
			if(ar_sampleCar[i] == slotCar)
			{
				car = ar_car[i] ;
				break;
			}
		}
		return car ;
	}
	public void loadUseCar()
	{
		// A line with no saved pick keeps its earlier entries, and the pick is the child index of
		// the chosen item under that line.
		for (int i = 0; i < 3; i++) {
			GameObject line = ui.shopLine[i] ;
			if(PlayerPrefs.HasKey("shopLinePick"+line.GetComponent<shopListLine>().lineCode))
			{
				int pick = PlayerPrefs.GetInt("shopLinePick"+line.GetComponent<shopListLine>().lineCode);
				shopList sl = line.transform.GetChild(pick).GetComponent<shopList>();
				ar_car[i] = sl.prefab[0] ;
				ar_sampleCar[i] = sl.prefab[1] ;

			}
		}
	}
}
