using UnityEngine;

public class RandomSpawnerCustoms : MonoBehaviour 
{
	void Start () 
	{
		// Подбираем нужный спавн по его имени, уровню мира
		gameObject.name = "SpawnerCustoms" + AlmazAndMoney.CurWorldNumLevel;
	}
}
