/*
 * Each LateUpdate, turns the object to the main camera's yaw, adding 180 degrees unless
 * game.playerTurn is 0, and keeps its other axes.
 */
using UnityEngine;

public class guideLine : MonoBehaviour {

	void LateUpdate () {
		if(game.playerTurn==0)
		{
			float yR = Camera.main.transform.eulerAngles.y ;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,yR,transform.eulerAngles.z);
		}
		else
		{
			float yR = Camera.main.transform.eulerAngles.y +180;
			transform.eulerAngles = new Vector3(transform.eulerAngles.x,yR,transform.eulerAngles.z);
		}
	}
}
