using UnityEngine;

public class shopListLine : MonoBehaviour {

	public int lineCode ;

	// Saves the picked child index under the key that carManager.loadUseCar reads.
	public void pick(int index)
	{
		PlayerPrefs.SetInt("shopLinePick"+lineCode, index);
	}
}
