/*
 * Static turn number shared across scripts; the guide line turns with it.
 */
using UnityEngine;

public class game : MonoBehaviour {

	public static int playerTurn ;
}
