/*
 * Shop entry data; carManager uses prefab[0] as the car and prefab[1] as its sample.
 */
using UnityEngine;

public class shopList : MonoBehaviour {

	public int price ;

	public int floor;

	public GameObject[] prefab;


}
