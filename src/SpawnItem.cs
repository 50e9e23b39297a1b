/*
 * During a wave's timed phase, spawns one object at a time at a randomly chosen point, waiting
 * LevelController.TimeToSpawn seconds before each spawn.
 */
using UnityEngine;
using System.Collections;

public class SpawnItem : MonoBehaviour {
	public Transform SpawnPoint1;
	public Transform SpawnPoint2;
	public Transform SpawnPoint3;
	public GameObject ALMAZ;
	public GameObject[] Items;
	public Transform ActiveSpawnPoint;

	/// <summary>
	/// True while a Processing run is pending, so Update starts only one at a time.
	/// </summary>
	private bool StartCreateItem = false;
	private LevelController LC;
	private Timer t;

	private void Start () {
		LC = gameObject.GetComponent<LevelController>();
		t = gameObject.GetComponent<Timer>();
	}	

	private void Update () {
		if ((StartCreateItem == false) && (LC.locked == true) && (t.StartNextLevel == true)) {
			StartCoroutine (Processing ());	
		}
	}

	private System.Collections.IEnumerator Processing (){
		StartCreateItem = true;
		// The int Range excludes 4, so NumSpawn is 1, 2 or 3 with equal chance.
		int NumSpawn = UnityEngine.Random.Range (1, 4);
			if (NumSpawn == 1) {
				ActiveSpawnPoint = SpawnPoint1;
			} else if (NumSpawn == 2) {
				ActiveSpawnPoint = SpawnPoint2;
			} else if (NumSpawn == 3) {
				ActiveSpawnPoint = SpawnPoint3;
			}


		// The point is chosen before the wait, so the spawn uses the point picked TimeToSpawn
		// seconds earlier.
		yield return new WaitForSeconds (LC.TimeToSpawn);


		// Values run from 0 to 19, so there is a 1 in 20 chance of ALMAZ instead of an Items
		// prefab.
		int RandChanseToAlmaz = UnityEngine.Random.Range (0, 20);
		if (RandChanseToAlmaz == 1) {
			Instantiate (ALMAZ, ActiveSpawnPoint.position, ActiveSpawnPoint.rotation);
			StartCreateItem = false;
		} else {
			int NumItem = UnityEngine.Random.Range (0, Items.Length);
			Instantiate (Items [NumItem], ActiveSpawnPoint.position, ActiveSpawnPoint.rotation);
			StartCreateItem = false;
		}
	}
}
