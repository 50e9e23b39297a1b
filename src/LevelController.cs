/*
 * Runs the wave cycle of the classic mode and keeps the HUD text current. Update starts Spawn when
 * idle and the Timer allows it. Spawn places one distinct prefab at each of NumWave spawn points
 * and sets lockedspawn, and UnlockLevel then shows the tap prompt. TapPlaying sets Starting, and
 * Update then runs DestroyAllStartItem, which sets locked and starts the Timer countdown. While
 * locked is set SpawnItem keeps spawning, until Timer.NextLevel clears the flags and the cycle
 * repeats. The flags lockedspawn, flag, locked, Starting, vistap and unl are shared with Timer and
 * SpawnItem, and they gate each step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

	/// <summary>
	/// Number of spawn points that get an opening item this wave. Start sets it to 1, and Timer
	/// raises it by one per wave and sets it back to 1 after a wave played with 5.
	/// </summary>
	public int NumWave;
	/// <summary>
	/// Running wave count shown in NumWaveText; unlike NumWave it only grows.
	/// </summary>
	public int HeadNumWave;
	public Transform CurSpawnPoint;
	public GameObject[] StartWaveItems;
	public int Score;
	/// <summary>
	/// OnGUI raises it to Score whenever Score is higher, so it holds the highest Score seen.
	/// </summary>
	public int MaxScore;
	public int Penalty;

	/// <summary>
	/// DestroyAllStartItem raises it for 0.05 seconds, Timer.NextLevel for about 2.1 seconds, and
	/// Reset leaves it true; no code in this file reads it.
	/// </summary>
	public bool DestroyAll;
	/// <summary>
	/// True once Spawn has placed the opening items; it blocks further Spawn runs until
	/// DestroyAllStartItem, Timer.NextLevel or Reset clears it.
	/// </summary>
	public bool lockedspawn;
	/// <summary>
	/// Set when DestroyAllStartItem starts, so Update starts it once per wave; Timer.NextLevel and
	/// Reset clear it.
	/// </summary>
	public bool flag;
	/// <summary>
	/// True during the timed phase: SpawnItem spawns only while it is set, and Spawn runs only
	/// while it is clear.
	/// </summary>
	public bool locked;
	public bool Starting;
	/// <summary>
	/// True between waves: OnGUI shows the wave number, and Spawn clears it after its 2-second
	/// wait.
	/// </summary>
	public bool Wave = true;
	/// <summary>
	/// Seconds SpawnItem waits before each spawn; it starts at 1, and Timer lowers it by 0.1 each
	/// fifth wave while it is above 0.5.
	/// </summary>
	public float TimeToSpawn;
	/// <summary>
	/// Starts at 2.5; Timer adds 0.5 each fifth wave while it is below 6.
	/// </summary>
	public float SpeedLevelItem;

	private Timer t;
	private SpawnItem SI;
	private LoseMenu LM;
	private Animator ZatemnenieAnim;
	private DestroyAlmaz DA;

	private Text DiamondText;
	private Text GameScoreText;
	private Text HighGameScoreText;
	private Image TapToPlay;
	private Text WaveText;
	private Text NumWaveText;
	private GameObject TutorialWindow;

	/// <summary>
	/// Slot i holds the ItemsParametrs component of the prefab chosen for spawn point i. That
	/// component belongs to the prefab asset itself, so the ID written to it is shared by every
	/// slot that holds the same prefab.
	/// </summary>
	public ItemsParametrs[] Item; 
	/// <summary>
	/// Slot i holds the DestroyWhenClick component of SI.Items at the same index as Item[i]; Spawn
	/// sets its ActiveItem.
	/// </summary>
	public DestroyWhenClick[] DWC;

	/// <summary>
	/// Set by UnlockLevel when the tap prompt appears; TapPlaying ignores taps until then.
	/// </summary>
	public bool vistap;
	/// <summary>
	/// Keeps Update from starting UnlockLevel more than once per wave; TapPlaying clears it.
	/// </summary>
	private bool unl;

	private void Start () {
		Penalty = 20;
		TimeToSpawn = 1f;
		SpeedLevelItem = 2.5f;

		// The saved tutorial stage is loaded only if the key exists; otherwise
		// AlmazAndMoney.ForObuchenie keeps its current value.
		if (PlayerPrefs.HasKey("Obuchenie")){
			AlmazAndMoney.ForObuchenie = PlayerPrefs.GetInt("Obuchenie");
		}
			TutorialWindow = GameObject.Find("Tutorial");
			NumWave = 1;
			HeadNumWave = 1;
			t = gameObject.GetComponent<Timer> ();
			SI = gameObject.GetComponent<SpawnItem> ();
			LM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LoseMenu>();
			DiamondText = GameObject.Find("DiamondsText").GetComponent<Text>();
			GameScoreText = GameObject.Find("GameScoreText").GetComponent<Text>();
			HighGameScoreText = GameObject.Find("HighGameScoreText").GetComponent<Text>();
			ZatemnenieAnim = GameObject.Find("zatemnenie").GetComponent<Animator>();
			TapToPlay = GameObject.Find("TapToPlay").GetComponent<Image>();
			// Stays hidden until UnlockLevel shows it, once the opening items are placed.
			TapToPlay.enabled = false;
			WaveText = GameObject.Find("WaveText").GetComponent<Text>();
			NumWaveText = GameObject.Find("NumWaveText").GetComponent<Text>();
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, so this only sets visibility and text from the
	/// current state.
	/// </summary>
	private void OnGUI() {
		if(Wave){
			

			ZatemnenieAnim.SetBool ("OffZatemn", false);
			// Stage 1 means the tutorial has not yet been passed: the tutorial window shows
			// instead of the wave counter, and DestroyAllStartItem moves the stage to 2.
			if (AlmazAndMoney.ForObuchenie == 1){
				TutorialWindow.SetActive(true);
			}else{
				TutorialWindow.SetActive(false);
			}

			if (AlmazAndMoney.ForObuchenie > 1){
			WaveText.enabled = true;
			NumWaveText.enabled = true;
			NumWaveText.text = string.Empty + HeadNumWave;
			}
		}

		if(Wave == false){
			WaveText.enabled = false;
			NumWaveText.enabled = false;
		}
	
		if (Score > MaxScore) {
			MaxScore = Score;
		}

		// The score and diamond texts are left unchanged while the lose menu is open.
		if (LM.isMenuOpen == false) {
			HighGameScoreText.text = string.Empty + MaxScore;
			GameScoreText.text = string.Empty + Score;
			DiamondText.text = " " + AlmazAndMoney.AlmazCount;
		}
	}

	/// <summary>
	/// Update can start the same coroutine on several frames until the guarding flag flips, since
	/// Spawn sets lockedspawn only after its 2-second wait.
	/// </summary>
	private void Update(){
		if ((locked == false) && (lockedspawn == false) && (t.StartNextLevel == true)) {
			StartCoroutine (Spawn ());	
		}
		// DestroyAllStartItem sets flag and clears lockedspawn before its first yield. So it
		// starts once, and the check below does not start UnlockLevel again in the same frame.
		if ((Starting == true)&& (lockedspawn == true) && (flag == false)) {
			StartCoroutine(DestroyAllStartItem());
		}
		// unl is reset only in TapPlaying, so UnlockLevel runs once per wave, after each new set
		// of opening items.
		if ((lockedspawn == true) && (unl == false)) {
			unl = true;
			StartCoroutine(UnlockLevel());	
		}
	}

	/// <summary>
	/// Takes effect only while the prompt is visible (vistap) and the player has not yet started
	/// this wave (Starting).
	/// </summary>
	public void TapPlaying(){
		if ((Starting == false)&& (vistap == true)){
			TapToPlay.enabled = false;
			Starting = true;
			unl = false;
		}
	}

	/// <summary>
	/// Spawn point i is the scene object named "Spawn" followed by i, and each point gets a
	/// different StartWaveItems prefab.
	/// </summary>
	private System.Collections.IEnumerator Spawn () {
		yield return new WaitForSeconds (2f);
		Wave = false;
		// Update may have started several copies of this coroutine. The first to resume runs the
		// loop and sets lockedspawn, so the later ones skip it; locked also keeps a late copy out
		// once the timed phase has begun.
		if ((lockedspawn == false)&& (locked == false)) {
				for (int i = 0; i < NumWave; i++) {
						CurSpawnPoint = GameObject.Find ("Spawn" + i).transform;
						// Random.Range with int bounds excludes the upper bound, so NumItem runs
						// from 0 to Length-1.
						int NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);

						if (i == 0) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
								// SI.Items is indexed with the same NumItem, so it has to list
								// prefabs in the same order as StartWaveItems.
								DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
								DWC [i].ActiveItem = true;
								Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						}

						if (i == 1) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;

								// ID equals the prefab's index, so equal IDs mean the same prefab.
								// Example: slot 0 holds index 2 and this roll is also 2, so it
								// rolls again until it gets another index, such as 0.
								if (Item [i].ID == Item [i - 1].ID) {
										// The loop ends only when an unused index exists, so
										// StartWaveItems needs at least NumWave entries.
										while (Item[i].ID == Item[i-1].ID) {
											NumItem = UnityEngine.Random.Range(0, StartWaveItems.Length);
											Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
											Item[i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);

								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
								
								}
						}

						if (i == 2) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								// Same reroll, now checked against both earlier slots.
								if ((Item[i].ID == Item[i - 1].ID)||(Item[i].ID == Item[i - 2].ID) ){
										while ((Item[i].ID == Item[i-1].ID)||(Item[i].ID == Item[i-2].ID)) {
												NumItem = UnityEngine.Random.Range(0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item[i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						if (i == 3) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								// Slot 3 is checked against slots 0 to 2; the blocks for slots 4
								// to 9 repeat the rule with one more comparison each.
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						if (i == 4) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs>();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) ) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						if (i == 5) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID)) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						if (i == 6) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						if (i == 7) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID)) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}
						if (i == 8) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID) || (Item [i].ID == Item [i - 8].ID) ) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID) || (Item [i].ID == Item [i - 8].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								}
						}

						// Slot 9 is the last slot handled; for a larger i the loop still looks up
						// the spawn point but places nothing.
						if (i == 9) {
								Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
								Item [i].ID = NumItem;
						
								if ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID) || (Item [i].ID == Item [i - 8].ID) || (Item [i].ID == Item [i - 9].ID) ) {
										while ((Item [i].ID == Item [i - 1].ID) || (Item [i].ID == Item [i - 2].ID) || (Item [i].ID == Item [i - 3].ID)|| (Item [i].ID == Item [i - 4].ID) || (Item [i].ID == Item [i - 5].ID) || (Item [i].ID == Item [i - 6].ID)|| (Item [i].ID == Item [i - 7].ID) || (Item [i].ID == Item [i - 8].ID) || (Item [i].ID == Item [i - 9].ID)) {
												NumItem = UnityEngine.Random.Range (0, StartWaveItems.Length);
												Item [i] = StartWaveItems [NumItem].GetComponent<ItemsParametrs> ();
												Item [i].ID = NumItem;
										}
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);
						
								} else {
										DWC [i] = SI.Items [NumItem].GetComponent<DestroyWhenClick> ();
										DWC [i].ActiveItem = true;
										Instantiate (StartWaveItems [NumItem], CurSpawnPoint.position, CurSpawnPoint.rotation);						
								}
						}
				}
			// It is set right after the loop with no yield in between, so no other copy of Spawn
			// can run the loop in the meantime.
			lockedspawn = true;

			// Null slots are pointed at slot 0, so the foreach loops in Reset and Timer that read
			// ID and ActiveItem meet no null entry. Example: with NumWave 2 and ten empty slots,
			// slots 2 to 9 become Item[0]; slots filled by an earlier, bigger wave keep their old
			// entries.
			for (int i = 0; i < Item.Length; i++) {
				if (Item[i] == null){
					Item[i] = Item[0];
				}
			}
			for (int i = 0; i < DWC.Length; i++) {
				if (DWC[i] == null){
					DWC[i] = DWC[0];
				}
			}
		}
	}

	/// <summary>
	/// Clears the item IDs and ActiveItem flags, the speed and the multipliers, along with flag,
	/// locked and lockedspawn, so Update starts a new opening Spawn once Timer.StartNextLevel is
	/// true. NumWave, HeadNumWave, TimeToSpawn, Penalty and Score are not changed here.
	/// </summary>
	public void Reset(){
		foreach (ItemsParametrs it in Item) {
			if (it.ID != 0){
				it.ID = 0;
			}
		}
			
		foreach (DestroyWhenClick dest in DWC) {
			if (dest.ActiveItem == true){
				dest.ActiveItem = false;
			}
		}
		SpeedLevelItem = 2.5f;
		DestroyAll = true;
		flag = false;
		locked = false;
		lockedspawn = false;
		AlmazAndMoney.ClassicWaveMultiplier = 1;
		AlmazAndMoney.AlmazMultiplier = 1;
		ClassicMenu cm = gameObject.GetComponent<ClassicMenu> ();
		// The lose menu opens only if ClassicMenu is not playing its reverse animation.
		if (cm.StartReversClassicAnim == false){
			LM.SetMenuStatus (true);
		}
			
	}

	/// <summary>
	/// Waits 1 second after lockedspawn turns true, then shows the tap prompt and sets vistap so
	/// that TapPlaying accepts a tap.
	/// </summary>
	private System.Collections.IEnumerator UnlockLevel () {
		yield return new WaitForSeconds(1f);
		TapToPlay.enabled = true;
		vistap = true;
	}

	/// <summary>
	/// Starts the timed phase: locked turns SpawnItem on and keeps Spawn idle, and StartTimer
	/// starts the countdown in Timer.
	/// </summary>
	private System.Collections.IEnumerator DestroyAllStartItem(){
		TapToPlay.enabled = false;
		// Set before the first yield, so Update does not start another copy on the next frame.
		flag = true;
		DestroyAll = true;
		lockedspawn = false;
		locked = true;
		t.StartTimer = true;
		ZatemnenieAnim.SetBool ("OffZatemn", true);

		// On the tutorial wave the stage moves to 2 and is saved, so from then on OnGUI shows the
		// wave counter.
		if (AlmazAndMoney.ForObuchenie == 1){
			TutorialWindow.SetActive(false);
			AlmazAndMoney.ForObuchenie ++;
			PlayerPrefs.SetInt("Obuchenie", AlmazAndMoney.ForObuchenie);
		}
		// DestroyAll stays true for 0.05 seconds, about three frames at 60 fps, and then drops.
		yield return new WaitForSeconds (0.05f);
		DestroyAll = false;
	}
}
