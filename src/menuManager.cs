/*
 * Shows one menu object at a time, hiding the previous one on each switch.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {
	
	public GameObject[] all ;
	public GameObject startMenu;
	private GameObject currentMenu ; 
	public void Awake()
	{
		Application.targetFrameRate = 60 ;
		if(startMenu != null)
		{
		 setSt (startMenu);
		}
	}
	public void setSt(GameObject gbj)
	{
		// Reselecting the current menu does nothing.
		if(gbj == currentMenu)
		{
			return ;
		}
		if(currentMenu != null)
		{
			currentMenu.SetActive(false);
		}
		currentMenu = gbj ;
		gbj.SetActive(true);
	}
	public void setAll()
	{
		// Resyncs every object in all so only the current menu is active.
		foreach(GameObject g in all)
		{
			if(!g.Equals(currentMenu))
			{
				g.SetActive(false);
			}
			else
			{
				g.SetActive(true);
			}

		}
	}







}
