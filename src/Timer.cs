/*
 * Counts down each wave and then raises the difficulty. While StartTimer is set, time drops by 1
 * every 2 seconds from 20, so a wave lasts about 40 seconds. At 0 it clears the wave items, and
 * NextLevel updates LevelController's wave count, speed and multipliers. About 2.1 seconds later
 * NextLevel clears the flags so that the next wave's Spawn can run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Timer : MonoBehaviour {
	public int time;
	private float subtime;
	public bool StartTimer;
	private LevelController LC;
	private bool lockeds;
	public bool StartNextLevel = true;

	private void Start () {
		time = 20;
		subtime = 0;
		LC = gameObject.GetComponent<LevelController> ();
	}

	private void Update(){
		if (StartTimer == true) {
			subtime += Time.deltaTime;
			// Time past the 2 seconds is dropped when subtime resets to 0.
			if (subtime >= 2f) {
					time--;
					subtime = 0;
			}
			// StartNextLevel false stops new item spawns and keeps LevelController from starting
			// Spawn.
			if (time <= 0) {
					StartNextLevel = false;
					time = 0;
					foreach (ItemsParametrs it in LC.Item) {
							if (it.ID != 0) {
									it.ID = 0;
							}
					}
					
					foreach (DestroyWhenClick dest in LC.DWC) {
							if (dest.ActiveItem == true) {
									dest.ActiveItem = false;
							}
					}

					// This branch runs on each frame until NextLevel sets StartTimer false,
					// which happens before its first yield.
					StartCoroutine (NextLevel ());
			}
		}

	}

	private System.Collections.IEnumerator NextLevel () {
			LC.DestroyAll = true;			
			StartTimer = false;
			// This branch runs after every fifth wave: NumWave climbs 1 to 5 and then returns to
			// 1.
			if (LC.NumWave >= 5) {
				if (LC.SpeedLevelItem < 6) {
				LC.SpeedLevelItem += 0.5f;
				}
				LC.NumWave = 1;
				AlmazAndMoney.ClassicWaveMultiplier *= 2;
				AlmazAndMoney.AlmazMultiplier ++;
				// Example: with Penalty 20 and the multiplier going from 1 to 2, Penalty becomes
				// 2*20 + 10*2*3 = 100.
				LC.Penalty = 2 * LC.Penalty + 10 * AlmazAndMoney.ClassicWaveMultiplier*3;
				if (LC.TimeToSpawn > 0.5f) {
					LC.TimeToSpawn -= 0.1f;
				}
			} else {
					LC.NumWave++; 
			}
			LC.HeadNumWave++;
			time = 20;
			yield return new WaitForSeconds (0.9f);
			

			yield return new WaitForSeconds (1.2f);
			
			LC.DestroyAll = false;
			LC.lockedspawn = false;
			LC.Wave = true;
			StartNextLevel = true;
			LC.locked = false;
			LC.flag = false;
			LC.Starting = false;
			LC.vistap = false;
	}
}
