/*
 * Drives the idle wagon scene. It fits the camera to the screen, keeps a row of three level icons,
 * and turns request flags set elsewhere into wagon swaps, level-counter changes and chance chest
 * spawns. Each request runs from Update and sets a lock flag; a short coroutine later clears the
 * lock and the request together, so one request makes one move. Level 50 brings the locomotive and
 * CompleteFirstWorld, while levels 300 and 1300 reset world progress; each of these saves and
 * reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WagonController : MonoBehaviour {

	public GameObject Sunduk;
	Transform SpawnSunduk;

	public GameObject LevelIconPrefab;
	public GameObject CurLevelIconForParent;
	public GameObject LevelParent;
	public Scrollbar sc;

	public GUISkin WindowLevelSkin;

	public GameObject Poezd;
	public Transform SpawnerPoezd;

	public GameObject NextWagon;
	public GameObject CurWagon;
	public GameObject BackWagon;

	public Transform SpawnerNextWagon;
	public Transform SpawnerBackWagon;

	public LockedWagonHealth LWH;

	public bool LevelNext;
	public bool ToHigherLevel;
	public bool ToLowerLevel;
	public bool FailOpenWagon;

	Text CurLevelText;
	public bool CustomSpriteActive;

	public bool ExitToMenu; // Bool для выхода к Idle на Завершении игры

	private bool locked;
	private bool LockNextLevel;
	private bool LockTravelHigh;
	private bool LockTravelLow;

	Camera cam;

	GameObject RewardButton;

	public bool Complete;

	GameObject TutorialWindow;

	void Awake()
	{
		// Tutorial progress is restored here before Update reads it to show or hide the Tutorial
		// window.
		if (PlayerPrefs.HasKey("ObuchenieIdle"))
		{
			AlmazAndMoney.ForObuchenieIdle = PlayerPrefs.GetInt("ObuchenieIdle");
		}
		TutorialWindow = GameObject.Find("Tutorial");

		Animator WagonAnim = GameObject.Find("Wagon").GetComponent<Animator>();// Анимация Вагона в самом начале игры
		WagonAnim.SetBool("ReversWagonAnim", true);

		// When the scene starts at the highest level reached, NumLevel and CurWorldNumLevel step
		// back one, so it opens one level below the top; with WorldNumLevel 1 nothing changes.
		if (AlmazAndMoney.NumLevel == AlmazAndMoney.MaxNumLevel && AlmazAndMoney.WorldNumLevel >1) {
			AlmazAndMoney.NumLevel = AlmazAndMoney.MaxNumLevel - 1;
			AlmazAndMoney.CurWorldNumLevel = AlmazAndMoney.WorldNumLevel - 1;
		}
	}

	void Start () {
		RewardButton = GameObject.Find ("REWARD_PREFAB");
		// The button stays hidden until CompleteFirstWorld shows it; the Find has to run while it
		// is active, because GameObject.Find skips inactive objects.
		RewardButton.SetActive (false);

		StartCoroutine("StartingWagonAnim");
		// The width is cast to float before dividing. A 1920x1080 screen gives 1.7778 and size
		// 3.58, and 1280x800 gives 1.6 and size 3.97; ratios outside every range keep the camera's
		// set size.
		float _screenRatio = (float)Screen.width / Screen.height;
		cam = gameObject.GetComponent<Camera>();
		if (_screenRatio > 1.77f && _screenRatio < 1.78f) {
			cam.orthographicSize = 3.58f;
		}
		if (_screenRatio == 1.5f) {
			cam.orthographicSize = 4.25f;
		}
		if (_screenRatio > 1.66f && _screenRatio < 1.67f) {
			cam.orthographicSize = 3.82f;
		}
		if (_screenRatio > 1.7f && _screenRatio < 1.71f) {
			cam.orthographicSize = 3.73f;
		}
		if (_screenRatio > 1.59f && _screenRatio < 1.61f) {
			cam.orthographicSize = 3.97f;
		}
		if(AlmazAndMoney.WorldNumLevel > 2)
		{
			// Three icons are built around the current level: WorldNumLevel 5 gives icons 4, 5 and
			// 6, and icon 4 runs NewCustomAccept.
			for (int i = AlmazAndMoney.WorldNumLevel - 1; i<AlmazAndMoney.WorldNumLevel + 2; i++)
			{
				Instantiate(LevelIconPrefab);
				// Each clone is renamed at once, so this Find returns the new clone and not an
				// earlier one.
				CurLevelIconForParent = GameObject.Find("LevelIcon(Clone)");
				CurLevelIconForParent.name = "LevelSelect " + i;
				CurLevelIconForParent.transform.SetParent(LevelParent.transform);
				CurLevelIconForParent.transform.localScale = new Vector3 (1f,1f,1f);

				CurLevelText = CurLevelIconForParent.GetComponentInChildren<Text>();
				CurLevelText.text = "" + i;
				if(i == AlmazAndMoney.WorldNumLevel -1)
				{
					LevelButtonController LBC = CurLevelIconForParent.GetComponent<LevelButtonController>();
					LBC.StartCoroutine("NewCustomAccept");
				}
			}
		}
		else
		{
			// Below world level 3 the row starts at 1, so WorldNumLevel 2 gives icons 1, 2 and 3.
			for (int i = 1; i<AlmazAndMoney.WorldNumLevel + 2; i++)
			{
				Instantiate(LevelIconPrefab);
				CurLevelIconForParent = GameObject.Find("LevelIcon(Clone)");
				CurLevelIconForParent.name = "LevelSelect " + i;
				CurLevelIconForParent.transform.SetParent(LevelParent.transform);
				CurLevelIconForParent.transform.localScale = new Vector3 (1f,1f,1f);
				CurLevelText = CurLevelIconForParent.GetComponentInChildren<Text>();
				CurLevelText.text = "" + i;
			}
		}

		LWH = CurWagon.GetComponentInChildren<LockedWagonHealth>();

		sc.value = 1f;
	}

	void Update () {
		if (AlmazAndMoney.ForObuchenieIdle == 1) {
			TutorialWindow.SetActive(true);
		}
		else
		{
			TutorialWindow.SetActive(false);
		}
		
		// Stepping MaxNumLevel past 300 keeps this block from running again after the reload. The
		// world counters restart at 1 and wagon health scaling becomes 1.15 before the save.
		if(AlmazAndMoney.MaxNumLevel == 300)
		{
			AlmazAndMoney.MaxNumLevel++;
			AlmazAndMoney.NumLevel = AlmazAndMoney.MaxNumLevel;
			AlmazAndMoney.WorldNumLevel = 1;
			AlmazAndMoney.CurWorldNumLevel = 1;
			AlmazAndMoney.HealthWagonCounter = 1.15f;
			AlmazAndMoney.Save();
			Application.LoadLevel(0);
		}

		if(AlmazAndMoney.MaxNumLevel == 1300)
		{
			AlmazAndMoney.MaxNumLevel++;
			AlmazAndMoney.NumLevel = AlmazAndMoney.MaxNumLevel;
			AlmazAndMoney.WorldNumLevel = 1;
			AlmazAndMoney.CurWorldNumLevel = 1;
			AlmazAndMoney.Save();
			Application.LoadLevel(0);
		}
		


		// OpenNewLevel clears LevelNext itself, and LockNextLevel then blocks any new request for
		// 1.11 s through DelayForNextLevel.
		if ((LevelNext) && (!LockNextLevel)) {
			OpenNewLevel ();
		}
		// Complete forces one move up even while LockTravelHigh is set: once the locomotive is the
		// back wagon it does not move again.
		if ((ToHigherLevel&&!LockTravelHigh) || (Complete && BackWagon != CurWagon)) {
			TravelToHigherLevel();
		}
		// TravelLowerAfterFail shares LockTravelLow, so only one downward move can start until
		// TimeToChangeBackWagon or TimeToChangeFailWagon clears it.
		if ((ToLowerLevel)&&!LockTravelLow) {
			TravelToLowerLevel();
		}
		if ((FailOpenWagon) && (!LockTravelLow)) {
			TravelLowerAfterFail();
		}

	}
	IEnumerator CompleteFirstWorld()
	{
		// WaitForSeconds counts scaled time, so if the scale was 1, each 1 s wait below lasts
		// about 3 real seconds.
		Time.timeScale /= 3f;

		// TravelToHigherLevel starts this coroutine at MaxNumLevel 50, so the level becomes 51,
		// where TravelToHigherLevel spawns neither a wagon nor the locomotive.
		AlmazAndMoney.MaxNumLevel++;
		AlmazAndMoney.NumLevel = AlmazAndMoney.MaxNumLevel;

		AlmazAndMoney.WorldNumLevel = 1;
		AlmazAndMoney.CurWorldNumLevel = 1;
		AlmazAndMoney.HealthWagonCounter = 1.3f;
		AlmazAndMoney.AlmazCount += 50;
		AlmazAndMoney.LVLMihaDamage = 1;
		AlmazAndMoney.DPSMultiplier += 4;
		yield return new WaitForSeconds(1f);

		RewardButton.SetActive (true);
		// LockTravelHigh stays set here, because the level-50 branch starts no
		// TimeToChangeNextWagon, so only Complete can request the further upward move.
		Complete = true;
		yield return new WaitForSeconds (1f);
		ExitToMenu = true;
		yield return new WaitForSeconds (1f);
		// Time.timeScale is global and carries over a scene load, so it is reset before LoadLevel.
		Time.timeScale = 1f;
		AlmazAndMoney.LVLMihaDamage = 1;
		AlmazAndMoney.Save();
		Complete = false;
		Application.LoadLevel(0);
	}

	public void ExitIdle()
	{
		AlmazAndMoney.Save();
		TimeAndMoney.SaveCurTime();
		ExitToMenu = true;
	}

	IEnumerator StartingWagonAnim()
	{
		Animator WagonAnim = GameObject.Find("Wagon").GetComponent<Animator>();// Анимация Вагона в самом начале игры

		yield return new WaitForSeconds(1.4f);
		WagonAnim.SetBool("ReversWagonAnim", false);
	}

	public void OpenNewLevel ()
	{
		LockNextLevel = true;
		StartCoroutine ("DelayForNextLevel");
		AlmazAndMoney.WorldNumLevel++;
		AlmazAndMoney.MaxNumLevel++;

		// The new icon is one past the new world level. Going from 4 to 5 adds icon 6 and destroys
		// icon 3, which leaves 4, 5 and 6, the same row Start would build.
		int WorldLevelForCaption = AlmazAndMoney.WorldNumLevel + 1;
		Instantiate(LevelIconPrefab);
		CurLevelIconForParent = GameObject.Find("LevelIcon(Clone)");
		CurLevelIconForParent.name = "LevelSelect " + WorldLevelForCaption;
		CurLevelIconForParent.transform.SetParent(LevelParent.transform);
		CurLevelIconForParent.transform.localScale = new Vector3 (1f,1f,1f);

		CurLevelText = CurLevelIconForParent.GetComponentInChildren<Text>();
		CurLevelText.text = "" + WorldLevelForCaption;
		if (AlmazAndMoney.WorldNumLevel > 2) {
			GameObject PrevLevelIcon = GameObject.Find("LevelSelect " + (AlmazAndMoney.WorldNumLevel - 2));
			Destroy (PrevLevelIcon);
		}
		LevelNext = false;
		StartCoroutine ("SliderRight");
	}

	public void TravelToHigherLevel()
	{
		LockTravelHigh = true;
		CurWagon.name = "BackWagon";
		BackWagon = GameObject.Find ("BackWagon");

		BackWagon.AddComponent<BackWagonDestroyer>();
		LockedWagonHealth BackWagonHealth = BackWagon.GetComponent<LockedWagonHealth>();

		// Levels 50 and 51 skip the regular wagon: at 50 the locomotive comes instead, and 51 is
		// the extra move made while Complete is set.
		if (AlmazAndMoney.MaxNumLevel != 50 && AlmazAndMoney.MaxNumLevel != 51) {
			BackWagonHealth.DestoyingHealthBar ();
			Instantiate (NextWagon, SpawnerNextWagon.position, SpawnerNextWagon.rotation);
			CurWagon = GameObject.Find ("Wagon(Clone)");
			CurWagon.name = "CurWagon";
			LWH = CurWagon.GetComponent<LockedWagonHealth> ();
			// locked is shared by all three TimeToChange coroutines, so a new one starts only when
			// none of them is waiting.
			if (!locked) {
				StartCoroutine ("TimeToChangeNextWagon");
			}
		}

		if (AlmazAndMoney.MaxNumLevel == 50) {
			Instantiate (Poezd, SpawnerPoezd.position, SpawnerPoezd.rotation);
			CurWagon = GameObject.Find ("Loko_prefab(Clone)");
			CurWagon.name = "CurWagon";
			StartCoroutine ("CompleteFirstWorld");
		}
	}
	public void TravelToLowerLevel()
	{
		LockTravelLow = true;
		CurWagon.name = "BackWagon";
		BackWagon = GameObject.Find ("BackWagon");

		BackWagon.AddComponent<BackWagonDestroyer>();
		LockedWagonHealth BackWagonHealth = BackWagon.GetComponent<LockedWagonHealth>();
		BackWagonHealth.DestoyingHealthBar();

		Instantiate (NextWagon, SpawnerBackWagon.position, SpawnerBackWagon.rotation);
		CurWagon = GameObject.Find ("Wagon(Clone)");
		CurWagon.name = "CurWagon";
		LWH = CurWagon.GetComponent<LockedWagonHealth>();

		LWH.open = true;

		if (!locked) {
			StartCoroutine ("TimeToChangeBackWagon");
		}
	}

	public void TravelLowerAfterFail()
	{
		LockTravelLow = true;
		CurWagon.name = "BackWagon";
		BackWagon = GameObject.Find ("BackWagon");

		BackWagon.AddComponent<BackWagonDestroyer>();
		LockedWagonHealth BackWagonHealth = BackWagon.GetComponent<LockedWagonHealth>();
		BackWagonHealth.DestoyingHealthBar();

		Instantiate (NextWagon, SpawnerBackWagon.position, SpawnerBackWagon.rotation);
		CurWagon = GameObject.Find ("Wagon(Clone)");
		CurWagon.name = "CurWagon";
		LWH = CurWagon.GetComponent<LockedWagonHealth>();

		LWH.open = true;

		// Only the failure path lowers the level counters; TravelToLowerLevel leaves them as they
		// are.
		AlmazAndMoney.NumLevel--;
		AlmazAndMoney.CurWorldNumLevel--;
		if (!locked) {
			StartCoroutine ("TimeToChangeFailWagon");
		}
	}
	IEnumerator SliderRight()
	{
		yield return new WaitForSeconds (0.02f);
		// 0.02 s after the icon change, the scrollbar is set to its maximum once more than three
		// levels exist, and then the chest roll runs.
		if(AlmazAndMoney.WorldNumLevel >3)
		{
			sc.value = 1f;
		}
		StartCoroutine ("SundukSpawner");
	}
	public IEnumerator SundukSpawner()
	{
		if (AlmazAndMoney.WorldNumLevel > 2) {
			// Range(int,int) excludes its maximum, so the roll is 1 to 99. With ChanseToSpawnChest
			// 25, a chest spawns on 25 of 99 rolls, and only past world level 2.
			int ChanceToSpawnSunduk = UnityEngine.Random.Range (1, 100);

			if (ChanceToSpawnSunduk > 0 && ChanceToSpawnSunduk <= AlmazAndMoney.ChanseToSpawnChest) {
				yield return new WaitForSeconds (0.5f);
				SpawnSunduk = GameObject.Find ("SundukSpawn").transform;
				Instantiate (Sunduk, SpawnSunduk.position, SpawnSunduk.rotation);
				GameObject CurSunduk = GameObject.Find ("Sunduk(Clone)");
				CurSunduk.transform.parent = GameObject.Find ("WagonSprite").transform;
			}
		}
	}

	IEnumerator TimeToChangeNextWagon()
	{
		locked = true;
		// After 1.01 s the request and its lock are cleared together, which allows the next upward
		// move.
		yield return new WaitForSeconds (1.01f);
		ToHigherLevel = false;
		LockTravelHigh = false;
		locked = false;
	}

	IEnumerator TimeToChangeBackWagon()
	{
		locked = true;
		yield return new WaitForSeconds (1.01f);
		ToLowerLevel = false;
		LockTravelLow = false;
		locked = false;
	}

	IEnumerator TimeToChangeFailWagon()
	{
		locked = true;
		yield return new WaitForSeconds (1.01f);
		FailOpenWagon = false;
		LockTravelLow = false;
		locked = false;
	}

	IEnumerator DelayForNextLevel ()
	{
		yield return new WaitForSeconds (1.11f);
		LockNextLevel = false;
	}
}
