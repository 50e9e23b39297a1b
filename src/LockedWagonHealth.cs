using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LockedWagonHealth : MonoBehaviour 
{

	// Металические объекты для вывода серебра
	private GameObject Coin;
	private TextMesh CoinText;

	// Деньги/сек
	private double ForBigMoneyToSec;

	// объекты для вывода золота на экран
	private GameObject Almaz;
	private TextMesh AlmazText;

	// Металический объект для Дамага/сек
	private GameObject DPS;
	private TextMesh DPSText;

	// Металический объект для Инкома/сек
	private GameObject MoneyToSec;
	private TextMesh MoneyToSecText;
	
	// Для понятного вывода денег
	private double ForBigMoney;
	// Для понятного вывода ДПС
	private double ForBigDPS;
	
	// Полное хп вагона
	public double HealthWagon;
	
	// Деньги с атаки
	public double MoneyWagon;
		
	// Текущее хп вагона
	public double currentHealth;
	
	public GameObject MoneySprite;
	public GameObject DamagSprite;
	private GameObject HealthBarIcon;
	
	// Для открытия вагонов
	public bool open;
	// Класс управляющий вагонами (Camera)
	private WagonController WC;
	
	// Выбор полоски прогресса вагона
	private GameObject CurHealthBar;
	
	// Для таймера
	private float TimeToOpenWagon;
	private bool StartTimer;
	private TextMesh TimerText;
	private GameObject TimerImage;
	private TextMesh HPText;
	private bool VisibleTimer;
	
	// Для дпс
	private bool DPSLock;
	
	// Выдача денег по таймеру
	private bool GetMoneyLock;
	
	// Анимация вагона при открывании
	private Animator OpenDoor;
	private Animator OpenZamok;	
	
	//для сохранения
	private float FullBarConvert;
	private float CurBarConvert;

	// Для вывода для понятного чтения
	private double ForBigHealth;
	
	// Для округления
	private double MonToSec;
	
	private Animator WagonAnim;
	
	//Блокировка входа в кнопке Menu
	private bool locked;
	
	// Класс клика
	public Skill_100xDamage Sk1;
	void Awake()
		{
			// Sk1 and SkillGold are resolved in Awake, so both already exist when Start and the
			// first Update read them.
			Sk1 = GameObject.Find("ClickUpgrade").GetComponent<Skill_100xDamage>();
			SkillGold = GameObject.Find("ClickUpgrade").GetComponent<Skill_100PercGoldDrop>();
			// Анимация ковбоя
			CowboyAnim = GameObject.Find("Import_cowboy").GetComponent<Animator>();
			
		}

	void Start() 
	{
		// Спавн денег
		SpawnerMoney = GameObject.Find("SpawnerMoneyText").transform;
			
		// Класс работы со скоростью вагонов
		WagonAnim = gameObject.GetComponent<Animator>();
		
		// Класс работы с camera для проверки и запуска возможности перехода на мир ниже
		WC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WagonController>();
		
		// Управление анимацией дверей и замка
		OpenDoor = GameObject.Find("DVERI").GetComponent<Animator>();
		OpenZamok = GameObject.Find("ZAMOK").GetComponent<Animator>();
		
		// Время в секундах открытия
		TimeToOpenWagon = AlmazAndMoney.TimerForOpenWagon;
		
		TimerImage = GameObject.Find("Timer");
		// The found object is renamed with the world number so the next wagon's
		// GameObject.Find("Timer") picks up its own fresh timer, not this one.
		TimerImage.name = "Timer" + AlmazAndMoney.CurWorldNumLevel;
		TimerText = TimerImage.GetComponentInChildren<TextMesh>();
		TimerImage.SetActive(false);
		
		// Начало игры (от 1 до 50 уровня)
		if (AlmazAndMoney.MaxNumLevel <= 50) 
		{
			// Levels above 1300 match no branch, so HealthWagon keeps its field default of 0.
			HealthWagon = 10;
		}

			// (от 50 до 300 уровня) 
		else if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) 
		{
			HealthWagon = 6500000000;
			AlmazAndMoney.HealthWagonCounter = 1.30f;
		}	

			// (от 300 до 1300 уровня)
		else if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300)
		{
			HealthWagon = 153000000000000000000000000000000000000.0;
			AlmazAndMoney.HealthWagonCounter = 1.15f;
		}
		
		// Сумма для выдачи монет
		MoneyWagon = 1;
		
		// Выбор хп вагона на основе текущего мира
		for (int i = 0; i < AlmazAndMoney.CurWorldNumLevel;i++)
		{
			// Health grows geometrically with the world number: a base of 6500000000 at counter
			// 1.30 over 2 worlds gives 6500000000 * 1.69 = 10985000000.
			HealthWagon *= AlmazAndMoney.HealthWagonCounter;
		}
			
		// 1-ый мир
		if (AlmazAndMoney.NumLevel <= 20)
		{
			// The payout is a fraction of the scaled health: 1500 health in the first band pays
			// 100 times GoldMultiplier.
			MoneyWagon = (HealthWagon / 15) * AlmazAndMoney.GoldMultiplier;
		}
			
		// 2-ый мир
		else if (AlmazAndMoney.NumLevel > 20 && AlmazAndMoney.NumLevel <= 40)
		{
			MoneyWagon = (HealthWagon / 25) * AlmazAndMoney.GoldMultiplier;
		}
			// 3-ый мир и тд
		else
		{
			MoneyWagon = (HealthWagon / 35) * AlmazAndMoney.GoldMultiplier;	
		}
		
		// Сохранение денежной суммы в AlmazAndMoney для дальнейшей выдачи
		AlmazAndMoney.MoneyToWagon = MoneyWagon;
		
		// Проверка для актуального вагона (текущее здоровье вагонов)
		currentHealth = HealthWagon * AlmazAndMoney.HPWagMultiplier;
		
		FullBarConvert = 1;
		
		// This is a 0..1 fraction used as the X scale of the fill bar; with HealthWagon at 0 it
		// becomes NaN.
		CurBarConvert = (float)(currentHealth / HealthWagon);
		
		// Выбор полоски здоровья из всех по названию для динамичного вывода
		if (AlmazAndMoney.CurWorldNumLevel == AlmazAndMoney.WorldNumLevel)
		{
			HealthBarIcon = GameObject.Find("HealthBar");
			// The bar and its fill are renamed after they are found, so a later wagon's lookup
			// skips them.
			HealthBarIcon.name = "HealthBar" + AlmazAndMoney.CurWorldNumLevel;
		
			CurHealthBar = GameObject.Find("FillArea");
			CurHealthBar.name = "FillArea" + AlmazAndMoney.CurWorldNumLevel;
		
			CurHealthBar.transform.localScale = new Vector3(FullBarConvert, 1, 1);
		
			HPText = HealthBarIcon.GetComponentInChildren<TextMesh>();
			
			if (WC.ToHigherLevel == false)
			{
				VisibleTimer = true;
				StartTimer = true;
			}
			else if (WC.ToHigherLevel == true)
			{
				// The bar stays hidden while the move-up animation runs; WaitToVisibleBar brings
				// it back and starts the timer.
				HealthBarIcon.SetActive(false);
				// Корутина ожидания пока пройдет анимация и можно будет запустить полоску здоровья
				StartCoroutine(WaitToVisibleBar());
			}
		
		}
		else if (AlmazAndMoney.CurWorldNumLevel < AlmazAndMoney.WorldNumLevel)
		{
			VisibleTimer = false;
			StartTimer = false;
			// Wagons from lower worlds are already opened, so they pay out at once and need no
			// bar.
			open = true;
			
			HealthBarIcon = GameObject.Find("HealthBar");
			// The bar is found and destroyed, so the next wagon's lookup does not reach it.
			Destroy(HealthBarIcon);
		}

		// World 1 never shows a timer, but the health checks in Update still allow damage through
		// their WorldNumLevel == 1 branch.
		if (AlmazAndMoney.WorldNumLevel == 1)
			{
				VisibleTimer = false;
				StartTimer = false;
			}

		// Работа с монетами
		Coin = GameObject.Find("Coin");
		// These are renamed for the same reason as the timer: each wagon keeps a hold on its own
		// HUD objects.
		Coin.name = "Coin" + AlmazAndMoney.CurWorldNumLevel;
		CoinText = Coin.GetComponentInChildren<TextMesh>();
		
		// Работа с алмазами
		Almaz = GameObject.Find("Almaz");
		Almaz.name = "Almaz" + AlmazAndMoney.CurWorldNumLevel;
		AlmazText = Almaz.GetComponentInChildren<TextMesh>();
		
		// Работа с дпс
		DPS = GameObject.Find("DPStoSec");
		DPS.name = "DPS" + AlmazAndMoney.CurWorldNumLevel;
		DPSText = DPS.GetComponentInChildren<TextMesh>();
		
		// Работа с деньгами/сек
		MoneyToSec = GameObject.Find("MoneyToSec");
		MoneyToSec.name = "Money" + AlmazAndMoney.CurWorldNumLevel;
		MoneyToSecText = MoneyToSec.GetComponentInChildren<TextMesh>();
		

	}
	// Тут будем проверять открыт ли и работать с анимацией
	// вывод UI и просчет денег и состояние колес вагона
	// значения кликов воспринимаем без ограничений по времени (так как анимация идет 
	// посекундно
	
	
	void Update () 
	{
		// The gold buff multiplies the shared payout once; SkillDropMoneyLocked is never cleared
		// here, so it applies once per wagon.
		if (SkillGold.BigBigMoney && !SkillDropMoneyLocked)
		{
			SkillDropMoneyLocked = true;
			AlmazAndMoney.MoneyToWagon *= AlmazAndMoney.PlusGoldDrop;
			StartCoroutine(TimeToOffSkillBaf());
			
		}
		if (WC.ExitToMenu == true && !locked)
		{
			// locked is set inside LoadSaloon, so the coroutine starts only once even though
			// ExitToMenu stays true.
			StartCoroutine(LoadSaloon());
		}
		// Проверка на случай если проигрался для вил дестроем здоровье и паузим вагон
		if (open == false && VisibleTimer == true && HealthBarIcon != null || 
			open == false && AlmazAndMoney.WorldNumLevel == 1 && HealthBarIcon != null)
		{
			CurHealthBar.transform.localScale = new Vector3(CurBarConvert, 1, 1);
			
			// Формы вывода здоровья
			if (currentHealth < 1000.0)
			{
					string roundedText = string.Format("{0:0}", currentHealth);
					// The text is formatted and then parsed back, so currentHealth itself is
					// rounded to a whole number, not only the shown text.
					if (Double.TryParse(roundedText, out currentHealth)) {}
				HPText.text = string.Empty + currentHealth;
			}
			
			// A value of exactly 1000 or 1000000 matches no range, so the previous text stays up
			// for that frame.
			if (currentHealth > 1000.0 && currentHealth < 1000000.0)
			{
				ForBigHealth = currentHealth / 1000;
					string roundedText = string.Format("{0:0.##}", ForBigHealth);
					if (Double.TryParse(roundedText, out ForBigHealth)) {}
				HPText.text = string.Empty + ForBigHealth + "K";
			}
			
			else if (currentHealth > 1000000.0 && currentHealth < 1000000000.0)
			{
				ForBigHealth = currentHealth / 1000000;
					string roundedText = string.Format("{0:0.##}", ForBigHealth);
					if (Double.TryParse(roundedText, out ForBigHealth)) {}
				HPText.text = string.Empty + ForBigHealth + "M";
			}
			
			else if (currentHealth > 1000000000.0 && currentHealth < 1000000000000.0)
			{
				ForBigHealth = currentHealth / 1000000000;
					string roundedText = string.Format("{0:0.##}", ForBigHealth);
					if (Double.TryParse(roundedText, out ForBigHealth)) {}
				HPText.text = string.Empty + ForBigHealth + "B";
			}
			
			else if (currentHealth > 1000000000000.0 && currentHealth < 1000000000000000.0)
			{
				ForBigHealth = currentHealth / 1000000000000;
					string roundedText = string.Format("{0:0.##}", ForBigHealth);
					if (Double.TryParse(roundedText, out ForBigHealth)) {}
				HPText.text = string.Empty + ForBigHealth + "T";
			}
			
			else if (currentHealth > 1000000000000000.0)
			{
				
			// For values of 1e15 and up, this keeps 3 significant digits: 4.567e17 / 1e15 = 456.7,
			// rounded to 457, shown as 4.57E+17.
			for (int i = 15; i < 350; i++)
			{
				if (currentHealth >= Math.Pow(10,i) && currentHealth < Math.Pow(10,i+1))
				{
					
					ForBigHealth = currentHealth / Math.Pow(10, i-2);
						string roundedText = string.Format("{0:0}", ForBigHealth);
						if (Double.TryParse(roundedText, out ForBigHealth)) {}
					ForBigHealth *= Math.Pow(10, i-2);
					break;
				}
			}	
					
				HPText.text = string.Empty + ForBigHealth;
			}
		}
	

		
		if (open == false && VisibleTimer == true || open == false && AlmazAndMoney.WorldNumLevel == 1)
		{
			
			OpenDoor.name = "LockOpen";
			OpenZamok.name = "LockZamok";
			
			// анимация заполнения колеса на каждые действия
			CurBarConvert = (float)(currentHealth / HealthWagon);
			
			// Для запуска дпс при переходах когда недоступны значения
			if (WC.ToLowerLevel == false && WC.FailOpenWagon == false)
			{
				CurHealthBar.transform.localScale = new Vector3(CurBarConvert, 1, 1);
			}
			
			// Скилл без таймера
			if (Sk1.Get100xDamage == true)
			{
				// The flag is cleared before damage is dealt, so one skill press hits only once.
				Sk1.Get100xDamage = false;
				
				// The hit is capped at the health that is left, so health lands at 0 and does not
				// go negative.
				if (currentHealth > AlmazAndMoney.ClickDamage * AlmazAndMoney.SkillMultiplierBigClickDamage)
				{
					TakeDamage(AlmazAndMoney.ClickDamage * AlmazAndMoney.SkillMultiplierBigClickDamage);
				}
				else
				{
					TakeDamage(currentHealth);
				}
			}
					
				
			// Проверяем запущен ли урон за секунду
			if (DPSLock == false)
			{
				// Запуск дамага за секунду
				StartCoroutine("DamagToWagon");
			}
			
			// Если вагон приехал или запустили переход на мир ниже и дамаг не завершился 
			// вызываем остановку Корутины так как мы удаляем HealthBar а если вырубить
			// на уроне игры то игра снова вернется и доступ снова появится
			else if (WC.ToLowerLevel == true && DPSLock == true || WC.ToHigherLevel == true && DPSLock == true ||
				   WC.FailOpenWagon == true && DPSLock == true)
			{
				// A tick that ran during the transition would act on a bar that has been
				// destroyed.
				StopCoroutine("DamagToWagon");
				DPSLock = false;
			}
			
		}
		
		// Открытие и получение денег
		if (open == true)
		{
			// Анимация открытия
			OpenDoor.SetBool("OpenDoor" , true);
			OpenZamok.SetBool("OpenZamok" , true);
			
			OpenDoor.name = "LockOpen";
			OpenZamok.name = "LockZamok";
			
			// выключение старого таймера и выключение самой полоски
			DestoyingHealthBar();
			StartTimer = false;
			
			// Время что бы игрок увидел таймер в 0 и только потом его вырубил
			StartCoroutine(OffVisibleTimer());
			TimerImage.SetActive(false);
			
			// Получаем деньги только тогда когда бронебойный стоит на текущем
			if (GetMoneyLock == false && AlmazAndMoney.BandCount > 0)
			{
				// Получение денег
				StartCoroutine(GetMoneyToWagon());
			}
		}
		
		// Для тайминга работы таймера
		if (VisibleTimer == true)
		{
			// Включаем визуальный элемент таймера
			TimerImage.SetActive(true);
			if (open == false)
			{
				TimerText.text = string.Empty + Mathf.Floor(TimeToOpenWagon);
			}
		}
		
		// Для вывода врем по timer
		if (StartTimer == true)
		{
			// When the timer runs out, FailOpenWagon is set, and MoveWagon plays the move back
			// down on it.
			TimeToOpenWagon -= Time.deltaTime;
			
			if (TimeToOpenWagon <= 0)
			{
				TimeToOpenWagon = 0;
				StartTimer = false;
				WC.FailOpenWagon = true;
			}
		}
		
		// Для вывода дохода за секунду
		MonToSec = AlmazAndMoney.MoneyToWagon;
		
		// Кнопка нужна только на 1 вагоне так что забиваем ему вывод
		if (gameObject.name == "CurWagon" || gameObject.name == "Wagon")
		{
			// Для вывода информации о монетах, алмазах и тд.
			if (CoinText == null)
			{
				CoinText = Coin.GetComponentInChildren<TextMesh>();
			}
			if (AlmazText == null)
			{
				AlmazText = Almaz.GetComponentInChildren<TextMesh>();
			}
			if (DPSText == null)
			{
				DPSText = DPS.GetComponentInChildren<TextMesh>();
			}
			if (MoneyToSecText == null)
			{
				MoneyToSecText = MoneyToSec.GetComponentInChildren<TextMesh>();
			}
			// Алмаз вывод
			AlmazText.text = string.Empty + AlmazAndMoney.AlmazCount;
			
			// Вывод денег на экран игрока
			if (AlmazAndMoney.MoneyCount < 1000.0)
			{
					string roundedText = string.Format("{0:0}", AlmazAndMoney.MoneyCount);
					// Only the shown coin total under 1000 is rounded to a whole number; the stored
					// total keeps its fraction.
					if (Double.TryParse(roundedText, out ForBigMoney)) {}
				CoinText.text = string.Empty + ForBigMoney;
			}
			
			if (AlmazAndMoney.MoneyCount > 1000 && AlmazAndMoney.MoneyCount < 1000000)
			{
				ForBigMoney = AlmazAndMoney.MoneyCount / 1000;
					string roundedText = string.Format("{0:0.##}", ForBigMoney);
					if (Double.TryParse(roundedText, out ForBigMoney)) {}
				CoinText.text = string.Empty + ForBigMoney + "K";
			}
			
			else if (AlmazAndMoney.MoneyCount > 1000000 && AlmazAndMoney.MoneyCount < 1000000000)
			{
				ForBigMoney = AlmazAndMoney.MoneyCount / 1000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoney);
					if (Double.TryParse(roundedText, out ForBigMoney)) {}
				CoinText.text = string.Empty + ForBigMoney + "M";
			}
			
			else if (AlmazAndMoney.MoneyCount > 1000000000 && AlmazAndMoney.MoneyCount < 1000000000000)
			{
				ForBigMoney = AlmazAndMoney.MoneyCount / 1000000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoney);
					if (Double.TryParse(roundedText, out ForBigMoney)) {}
				CoinText.text = string.Empty + ForBigMoney + "B";
			}
			
			else if (AlmazAndMoney.MoneyCount > 1000000000000 && AlmazAndMoney.MoneyCount < 1000000000000000)
			{
				ForBigMoney = AlmazAndMoney.MoneyCount / 1000000000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoney);
					if (Double.TryParse(roundedText, out ForBigMoney)) {}
				CoinText.text = string.Empty + ForBigMoney + "T";
			}
			
			else if (AlmazAndMoney.MoneyCount > 1000000000000000)
			{
				
			for (int i = 15; i < 350; i++)
			{
				if (AlmazAndMoney.MoneyCount >= Math.Pow(10,i) && AlmazAndMoney.MoneyCount < Math.Pow(10,i+1))
				{
					
					ForBigMoney = AlmazAndMoney.MoneyCount / Math.Pow(10, i-2);
						string roundedText = string.Format("{0:0}", ForBigMoney);
						if (Double.TryParse(roundedText, out ForBigMoney)) {}
					ForBigMoney *= Math.Pow(10, i-2);
					break;
				}
			}	
						
				CoinText.text = string.Empty + ForBigMoney;
			}
			
			// Вывод дамага на экран игрока
			if (AlmazAndMoney.DPS < 1000.0)
			{
					string roundedText = string.Format("{0:0}", AlmazAndMoney.DPS);
					if (Double.TryParse(roundedText, out AlmazAndMoney.DPS)) {}
				DPSText.text = string.Empty + AlmazAndMoney.DPS + "/sec";
			}
			
			if (AlmazAndMoney.DPS > 1000 && AlmazAndMoney.DPS < 1000000)
			{
				ForBigDPS = AlmazAndMoney.DPS / 1000;
					string roundedText = string.Format("{0:0.##}", ForBigDPS);
					if (Double.TryParse(roundedText, out ForBigDPS)) {}
				DPSText.text = string.Empty + ForBigDPS + "K/sec";
			}
			
			else if (AlmazAndMoney.DPS > 1000000 && AlmazAndMoney.DPS < 1000000000)
			{
				ForBigDPS = AlmazAndMoney.DPS / 1000000;
					string roundedText = string.Format("{0:0.##}", ForBigDPS);
					if (Double.TryParse(roundedText, out ForBigDPS)) {}
				DPSText.text = string.Empty + ForBigDPS + "M/sec";
			}
			
			else if (AlmazAndMoney.DPS > 1000000000 && AlmazAndMoney.DPS < 1000000000000)
			{
				ForBigDPS = AlmazAndMoney.DPS / 1000000000;
					string roundedText = string.Format("{0:0.##}", ForBigDPS);
					if (Double.TryParse(roundedText, out ForBigDPS)) {}
				DPSText.text = string.Empty + ForBigDPS + "B/sec";
			}
			
			else if (AlmazAndMoney.DPS > 1000000000000 && AlmazAndMoney.DPS < 1000000000000000)
			{
				ForBigDPS = AlmazAndMoney.DPS / 1000000000000;
					string roundedText = string.Format("{0:0.##}", ForBigDPS);
					if (Double.TryParse(roundedText, out ForBigDPS)) {}
				DPSText.text = string.Empty + ForBigDPS + "T/sec";
			}
			
			else if (AlmazAndMoney.DPS > 1000000000000000)
			{
				
			for (int i = 15; i < 350; i++)
			{
				if (AlmazAndMoney.DPS >= Math.Pow(10,i) && AlmazAndMoney.DPS < Math.Pow(10,i+1))
				{
					
					ForBigDPS = AlmazAndMoney.DPS / Math.Pow(10, i-2);
						string roundedText = string.Format("{0:0}", ForBigDPS);
						if (Double.TryParse(roundedText, out ForBigDPS)) {}
					ForBigDPS *= Math.Pow(10, i-2);
					
					break;
				}
			}	
			
				DPSText.text = string.Empty + ForBigDPS + "/sec";
			}
			
			if (MonToSec < 1000.0)
			{
					string roundedText = string.Format("{0:0}", MonToSec);
					if (Double.TryParse(roundedText, out MonToSec)) {}
				MoneyToSecText.text = string.Empty + MonToSec + "/sec";
			}
			
			if (MonToSec > 1000 && MonToSec < 1000000)
			{
				ForBigMoneyToSec = MonToSec / 1000;
					string roundedText = string.Format("{0:0.##}", ForBigMoneyToSec);
					if (Double.TryParse(roundedText, out ForBigMoneyToSec)) {}
				MoneyToSecText.text = string.Empty + ForBigMoneyToSec + "K/sec";
			}
			
			else if (MonToSec > 1000000 && MonToSec < 1000000000)
			{
				ForBigMoneyToSec = MonToSec / 1000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoneyToSec);
					if (Double.TryParse(roundedText, out ForBigMoneyToSec)) {}
				MoneyToSecText.text = string.Empty + ForBigMoneyToSec + "M/sec";
			}
			
			else if (MonToSec > 1000000000 && MonToSec < 1000000000000)
			{
				ForBigMoneyToSec = MonToSec / 1000000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoneyToSec);
					if (Double.TryParse(roundedText, out ForBigMoneyToSec)) {}
				MoneyToSecText.text = string.Empty + ForBigMoneyToSec + "B/sec";
			}
			
			else if (MonToSec > 1000000000000 && MonToSec < 1000000000000000)
			{
				ForBigMoneyToSec = MonToSec / 1000000000000;
					string roundedText = string.Format("{0:0.##}", ForBigMoneyToSec);
					if (Double.TryParse(roundedText, out ForBigMoneyToSec)) {}
				MoneyToSecText.text = string.Empty + ForBigMoneyToSec + "T/sec";
			}
			
			else if (MonToSec > 1000000000000000)
			{
				
			for (int i = 15; i < 350; i++)
			{
				if (MonToSec >= Math.Pow(10,i) && MonToSec < Math.Pow(10,i+1))
				{
					
					ForBigMoneyToSec = MonToSec / Math.Pow(10, i-2);
						string roundedText = string.Format("{0:0}", ForBigMoneyToSec);
						if (Double.TryParse(roundedText, out ForBigMoneyToSec)) {}
					ForBigMoneyToSec *= Math.Pow(10, i-2);
					
					break;
				}
			}	
			
				MoneyToSecText.text = string.Empty + ForBigMoneyToSec + "/sec";
			}
		}
	}

	private IEnumerator TimeToOffSkillBaf()
	{
			yield return new WaitForSeconds(SkillGold.TimerSkill);
			// Division undoes the multiplication in Update; if PlusGoldDrop changes during the
			// wait, the payout does not return to its old value.
			AlmazAndMoney.MoneyToWagon /= AlmazAndMoney.PlusGoldDrop;
	}
	
	public void DestoyingHealthBar()
		{
			Destroy(HealthBarIcon);
		}
		
	public void TakeDamage (double amount)
	{
		// The fraction is worked out again after every hit; TakeDamage keeps going below 0 only
		// until the open check below.
		currentHealth -= amount;
		
		CurBarConvert = (float)(currentHealth / HealthWagon);
		
		// Проверка для деактивации если вагоны не открыты для устранения нулевой ошибки
		
		// Если в HealthBar никаких gm не вешать то вызывался всегда вагон
		if (HealthBarIcon != null)
		{
			CurHealthBar.transform.localScale = new Vector3(CurBarConvert, 1, 1);
		}
		
		// Если здоровья больше нет БУМ и логика отката в все
		if (currentHealth <= 0 && open == false)
		{
			currentHealth = 0;
			OpenWagon();
		}
	}
		
	// Личный метод для активации открытия
		void OpenWagon ()
		{
			// LevelNext blocks any more clicks in OnMouseDown.
			WC.LevelNext = true;	
			open = true;
			
		}
	
	// Клик на вагон
	void OnMouseDown ()
	{	
		// Клики для закрытого вагона
		if (open == false && WC.LevelNext == false && WC.FailOpenWagon == false && WC.ToHigherLevel == false && WC.ToLowerLevel == false)
				{
					// Если не срабатывает кд то бьем
					if (LockedIdleCowboy == false)
					{
						// Анимация удара кувалдой
						CowboyAnim.SetBool("Attack" , true);
					// Таймер для анимации
						StartCoroutine(WaitAttack());
					}
					// проверка крита
					int CritRoll = UnityEngine.Random.Range(1, 100);
						if (CritRoll > 0 && CritRoll <= AlmazAndMoney.ChanseCriticalClickDamage)
						{
							Instantiate(DamagSprite, SpawnerMoney.position, SpawnerMoney.rotation);
							TakeDamage(AlmazAndMoney.ClickDamage * AlmazAndMoney.CriticalClickMultiplier);
							// Урон по вагону
						}
					else
						{
						TakeDamage(AlmazAndMoney.ClickDamage);
						}
				}
		
		// Клики для открытого вагона
		if (open  == true && WC.LevelNext == false && WC.FailOpenWagon == false && WC.ToHigherLevel == false && WC.ToLowerLevel == false)
				{
					if (LockedIdleCowboy == false)
					{
						// Анимация удара кувалдой
						CowboyAnim.SetBool("Attack" , true);
					// Таймер для анимации
						StartCoroutine(WaitAttack());
					}
					int GoldRoll = UnityEngine.Random.Range(1, 100);
						if (GoldRoll > 0 && GoldRoll <= AlmazAndMoney.Chance10xGold)
						{
							Instantiate(MoneySprite, SpawnerMoney.position, SpawnerMoney.rotation);
							// A lucky click pays 10 times: a payout of 50 adds 500.
							AlmazAndMoney.MoneyCount = AlmazAndMoney.MoneyCount + AlmazAndMoney.MoneyToWagon * 10;
						}
					else
						{
							Instantiate(MoneySprite, SpawnerMoney.position, SpawnerMoney.rotation);
							// Получение денег за клик по вагону
							AlmazAndMoney.MoneyCount = AlmazAndMoney.MoneyCount + (AlmazAndMoney.MoneyToWagon);
						}
				}
	}
	
	
		// flag situate AnimMenu coroutine adn idle cd time for animation
		private bool LockedIdleCowboy;
		
		// Анимация ковбоя
		private Animator CowboyAnim;
		
		// Позиция спавна денег
		private Transform SpawnerMoney;
		
		// Класс денег
		private Skill_100PercGoldDrop SkillGold;
		
		// lock to wait and off buff
		private bool SkillDropMoneyLocked;
		
		IEnumerator WaitAttack ()
	{
		LockedIdleCowboy = true;
		// The 0.1 s lock lets the attack animation play before the next swing can start it again.
		yield return new WaitForSeconds(0.1f);
		CowboyAnim.SetBool("Attack" , false);
		LockedIdleCowboy = false;
	}
	


	// Корутина для DPS
	IEnumerator DamagToWagon()
	{
		// Удерживаем ее в потоке пока не закончиться текущая
		DPSLock = true;
		
		yield return new WaitForSeconds(1f);

		if (currentHealth > AlmazAndMoney.DPS)
		{
			TakeDamage(AlmazAndMoney.DPS);
		}
		else
		{	
			TakeDamage(currentHealth);
		}
		
		DPSLock = false;
		
	}
	
	IEnumerator OffVisibleTimer()
	{
		// Вывод пустой строки, что бы практически время указывало на после нуля
		TimerText.text = string.Empty;
		
		// Только потом выключаем сам таймер
		yield return new WaitForSeconds(1f);
		VisibleTimer = false;
	}

	
	IEnumerator GetMoneyToWagon()
	{
		// The lock is held across the wait, so Update starts at most one payout at a time.
		GetMoneyLock = true;
		
		yield return new WaitForSeconds(1f);
				
		Instantiate(MoneySprite, SpawnerMoney.position, SpawnerMoney.rotation);
						
		AlmazAndMoney.MoneyCount = AlmazAndMoney.MoneyCount + (AlmazAndMoney.MoneyToWagon);
		
		GetMoneyLock = false;
	}
	
	IEnumerator WaitToVisibleBar()
	{
		// время до начала
		yield return new WaitForSeconds(0.9f);
		
		// This runs 0.9 s after Start, in time with the wagon move animation.
		HealthBarIcon.SetActive(true);
		VisibleTimer = true;
		StartTimer = true;
		
		CurHealthBar.transform.localScale = new Vector3(CurBarConvert, 1, 1);
	}
	
	IEnumerator LoadSaloon()
	{
		locked = true;
		WagonAnim.SetBool("Exit", true);
		yield return new WaitForSeconds(1.9f);
		// LoadLevel(0) reloads the first scene once the 1.9 s exit animation has finished.
		Application.LoadLevel(0);

	}
}
