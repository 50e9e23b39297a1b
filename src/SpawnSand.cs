using UnityEngine;

public class SpawnSand : MonoBehaviour 
{
	// Спавн песочных колец
	
	// Спавн
	public GameObject Sand;
	public Transform SpawnerSand;
	
	void OnTriggerExit(Collider other)
	{
		// Проверка и установка значка спавна
		if (other.name == "SandFon(Clone)")
		{
				Instantiate(Sand, SpawnerSand.position, SpawnerSand.rotation);
		}
	}
	
	
	
}
