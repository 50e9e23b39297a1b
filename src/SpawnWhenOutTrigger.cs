using UnityEngine;

public class SpawnWhenOutTrigger : MonoBehaviour 
{
	// Спавн металлов
	
	// Спавн
	public GameObject MetalRoad;
	public Transform SpawnerMetalRoad;
	
	void OnTriggerExit(Collider other)
	{
		// Проверка и установка значка спавна
		if (other.name == "MetalRoad(Clone)")
		{
				Instantiate(MetalRoad, SpawnerMetalRoad.position, SpawnerMetalRoad.rotation);
		}
	}
	
	
	
}
