/*
 * Clicking this object deletes every PlayerPrefs key, erasing the whole save.
 */
using UnityEngine;

public class ClearSaveData : MonoBehaviour {

	void Start () 
	{
		
	}

	public void OnMouseDown()
	{
		PlayerPrefs.DeleteAll();
	}
}
