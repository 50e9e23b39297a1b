/*
 * Holds counters, levels, costs, skill values and multipliers as public static fields, so every
 * script shares one copy of each without an instance. Save copies most of them into Unity's
 * PlayerPrefs. Coin, damage and cost figures are doubles so they can grow to huge magnitudes, and
 * Save turns each into text because PlayerPrefs stores only int, float and string. Each numbered
 * character block follows one layout: a starting damage, current damage, coin upgrade cost, level,
 * diamond-level counter and diamond cost, each double paired with a string staging field.
 */
using UnityEngine;

/// <summary>
/// The class is not marked static, so it can be instantiated, but an instance holds nothing of its
/// own because every member is static.
/// </summary>
public class AlmazAndMoney
{
    // Алмазы
    public static int AlmazCount = 10;

    // Проценты
    public static int CounterForBanner;
    public static int BandCount = 1;

    // Кол-во монет и конвертация кол-ва монет в стринг
    public static double MoneyCount;
    /// <summary>
    /// Save does not write MoneyToWagon, so this class does not carry its value between runs.
    /// </summary>
    public static double MoneyToWagon;
    /// <summary>
    /// Each ...ToSave string is only a staging copy that Save overwrites immediately before writing
    /// it. It stays null until the first Save and afterwards holds the last text written.
    /// </summary>
    public static string MoneyCountToSave;

    // Кол-во урона в секунду
    public static double DPS;
    public static string DPSToSave;

    // Раунды
    public static int HighScore;
    public static int NumLevel = 1;
    public static int MaxNumLevel = 1;
    public static int WorldNumLevel = 1;
    public static int CurWorldNumLevel = 1;

    // Улучшения
    public static int ChanseCriticalClickDamage;
    public static float CriticalClickMultiplier;

    // 1 - клик
    public static double StartClickDamage = 1;
    /// <summary>
    /// Click damage and its level both begin at 1, while every helper character below starts at
    /// level 0.
    /// </summary>
    public static double ClickDamage = 1;
    public static string StartClickDamageToSave;
    public static string ClickDamageToSave;
    /// <summary>
    /// The first coin cost is 10, and the costs climb to 4e26 for the tenth character, far beyond
    /// what int or long can hold, which is why costs are doubles.
    /// </summary>
    public static double CostClickUpgrade = 10;
    public static string CostClickUpgradeToSave;
    public static int LVLClickDamage = 1;
    public static int ClickLVLForAlmaz = 1;
    public static int CostAlmazClickUpgrade = 1;
    
    // 1 - клик - скиллы

    public static int SkillPlusChanceCrit;
    /// <summary>
    /// These two click-skill fields are written in the second character's block of Save, under
    /// "PlusChanceCrit" and "TimeActiveChance".
    /// </summary>
    public static int TimeActivePlusChanceSkill;

    // 2 - Суня
    public static double StartSunyaDamage = 15;
    public static string StartSunyaDamageToSave;
    /// <summary>
    /// None of the current-damage fields for helpers has an initializer, so each starts at 0.0
    /// while its Start...Damage value is already set.
    /// </summary>
    public static double SunyaDamage;
    public static string SunyaDamageToSave;
    public static double CostSunyaUpgrade = 750;
    public static string CostSunyaUpgradeToSave;
    public static int LVLSunyaDamage = 0;
    public static int SunyaLVLForAlmaz = 0;
    public static int CostAlmazSunyaUpgrade = 1;

    // 2 - Суня - скиллы

    public static int SkillMultiplierBigClickDamage;

    // 3 - Джон
    public static double StartJonDamage = 14500;
    public static string StartJonDamageToSave;
    public static double JonDamage;
    public static string JonDamageToSave;
    public static double CostJonUpgrade = 980000;
    public static string CostJonUpgradeToSave;
    public static int LVLJonDamage = 0;
    public static int JonLVLForAlmaz = 0;
    public static int CostAlmazJonUpgrade = 1;

    // 3 - Джон - скиллы

    public static float TimerForOpenWagon = 20;

    // 4 - Тони
    public static double StartTonyDamage = 1900000;
    public static string StartTonyDamageToSave;
    public static double TonyDamage;
    public static string TonyDamageToSave;
    public static double CostTonyUpgrade = 550000000;
    public static string CostTonyUpgradeToSave;
    public static int LVLTonyDamage = 0;
    public static int TonyLVLForAlmaz = 0;
    public static int CostAlmazTonyUpgrade = 1;

    // 4 - Тони - скиллы

    public static float PlusGoldDrop;
    public static int TimeActiveGoldDropSkill;

    // 5 - Миха
    public static double StartMihaDamage = 100000000;
    public static string StartMihaDamageToSave;
    public static double MihaDamage;
    public static string MihaDamageToSave;
    /// <summary>
    /// CostMihaUpgrade has no initializer and so is 0 until assigned, unlike the other characters'
    /// coin costs.
    /// </summary>
    public static double CostMihaUpgrade;
    public static string CostMihaUpgradeToSave;
    public static int LVLMihaDamage = 0;
    public static int MihaLVLForAlmaz = 0;
    /// <summary>
    /// Most diamond costs start at 1. This one starts at 50 and Sara's at 10.
    /// </summary>
    public static int CostAlmazMihaUpgrade = 50;

    // 5 - Миха - скиллы

    public static int ChanseToSpawnChest = 5;

    // 6 - Паршиков
    public static double StartParshDamage = 2100000000;
    public static string StartParshDamageToSave;
    public static double ParshDamage;
    public static string ParshDamageToSave;
    public static double CostParshUpgrade = 580000000000;
    public static string CostParshUpgradeToSave;
    public static int LVLParshDamage = 0;
    public static int ParshLVLForAlmaz = 0;
    public static int CostAlmazParshUpgrade = 1;

    // 6 - Паршиков - скиллы

    public static float ClickPlusDpsMultiplier;

    // 7 - Анна
    public static double StartAnnaDamage = 1200000000000;
    public static string StartAnnaDamageToSave;
    public static double AnnaDamage;
    public static string AnnaDamageToSave;
    public static double CostAnnaUpgrade = 24000000000000;
    public static string CostAnnaUpgradeToSave;
    public static int LVLAnnaDamage = 0;
    public static int AnnaLVLForAlmaz = 0;
    public static int CostAlmazAnnaUpgrade = 1;

    // 7 - Анна - Скиллы

    public static float DPSMultiplier = 1;
    public static float GoldMultiplier = 1;

    // 8 - Сара
    public static double StartSaraDamage = 2000000000000000;
    public static string StartSaraDamageToSave;
    public static double SaraDamage;
    public static string SaraDamageToSave;
    /// <summary>
    /// This literal has no suffix and is typed as a long, which fits under long's maximum of about
    /// 9.22e18, and is then converted to double.
    /// </summary>
    public static double CostSaraUpgrade = 4000000000000000000;
    public static string CostSaraUpgradeToSave;
    public static int LVLSaraDamage = 0;
    public static int SaraLVLForAlmaz = 0;
    public static int CostAlmazSaraUpgrade = 10;

    // 9 - Боб
    public static double StartBobDamage = 20000000000000000000d;
    public static string StartBobDamageToSave;
    public static double BobDamage;
    public static string BobDamageToSave;
    public static double CostBobUpgrade = 40000000000000000000000d;
    public static string CostBobUpgradeToSave;
    public static int LVLBobDamage = 0;
    public static int BobLVLForAlmaz = 0;
    public static int CostAlmazBobUpgrade = 1;

    // 9 - Боб - Скиллы

    public static int Chance10xGold;
    /// <summary>
    /// HPWagMultiplier is declared with the Bob skills but is saved under "LoseHP" at the end of
    /// the tenth character's block.
    /// </summary>
    public static float HPWagMultiplier = 1;

    // 10 - Гном
    public static double StartGnumDamage = 20000000000000000000000d;
    public static string StartGnumDamageToSave;
    public static double GnumDamage;
    public static string GnumDamageToSave;
    public static double CostGnumUpgrade = 400000000000000000000000000d;
    public static string CostGnumUpgradeToSave;
    public static int LVLGnumDamage = 0;
    public static int GnumLVLForAlmaz = 0;
    public static int CostAlmazGnumUpgrade = 1;

    // Multipliers

    public static float HealthWagonCounter = 1.5f;
    public static float MoneyWagonCounter = 1.07f;
    public static int ForObuchenie = 1;
    public static int ForObuchenieIdle = 1;
    public static int ClassicWaveMultiplier = 1;
    public static int AlmazMultiplier = 1;

    // Saving

    public static void Save()
    {
        // Several keys differ from their field names, for example "CounterBannerr" and
        // "WorlNumLVL". Any loader must use these exact strings, and renaming a key leaves an
        // existing save's value unreachable, so a PlayerPrefs getter returns its supplied default
        // instead.
        PlayerPrefs.SetInt("CounterBannerr", CounterForBanner);
        // ToString without a format follows the current culture, so the decimal separator in the
        // stored text depends on the device locale, and the code that reads it back must parse
        // that same format. Large values use exponent form, for example 1.5e20 is written as
        // "1.5E+20".
        MoneyCountToSave = MoneyCount.ToString();
        PlayerPrefs.SetString("Money", MoneyCountToSave);
        DPSToSave = DPS.ToString();
        PlayerPrefs.SetString("DamagePerSecond", DPSToSave);
        PlayerPrefs.SetInt("Almaz", AlmazCount);
        PlayerPrefs.SetInt("Highscore", HighScore);
        PlayerPrefs.SetInt("BandCounted", BandCount);
        PlayerPrefs.SetInt("NumerLVL", NumLevel);
        PlayerPrefs.SetInt("MaxNumLVL", MaxNumLevel);
        PlayerPrefs.SetInt("WorlNumLVL", WorldNumLevel);
        PlayerPrefs.SetInt("CurWorlNumLVL", CurWorldNumLevel);
        // SetFloat keeps HealthWagonCounter at single precision, unlike the coin and damage
        // doubles, which are stored as text.
        PlayerPrefs.SetFloat("HealthCounter", HealthWagonCounter);

        // 1 - клик
        StartClickDamageToSave = StartClickDamage.ToString();
        PlayerPrefs.SetString("StartClickDamag", StartClickDamageToSave);
        ClickDamageToSave = ClickDamage.ToString();
        PlayerPrefs.SetString("ClickDamag", ClickDamageToSave);
        CostClickUpgradeToSave = CostClickUpgrade.ToString();
        PlayerPrefs.SetString("CostClick", CostClickUpgradeToSave);
        PlayerPrefs.SetInt("LVLClickDamag", LVLClickDamage);
        PlayerPrefs.SetInt("ClickLVLAlmaz", ClickLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazClick", CostAlmazClickUpgrade);
        // Both critical-click values are stored natively, the chance as an int and the multiplier
        // as a float.
        PlayerPrefs.SetInt("CritChance", ChanseCriticalClickDamage);
        PlayerPrefs.SetFloat("MultiCritChance", CriticalClickMultiplier);

        // 2 - Суня
        StartSunyaDamageToSave = StartSunyaDamage.ToString();
        PlayerPrefs.SetString("StartSunyaDamag", StartSunyaDamageToSave);
        SunyaDamageToSave = SunyaDamage.ToString();
        PlayerPrefs.SetString("SunyaDamag", SunyaDamageToSave);
        CostSunyaUpgradeToSave = CostSunyaUpgrade.ToString();
        PlayerPrefs.SetString("CostSunya", CostSunyaUpgradeToSave);
        PlayerPrefs.SetInt("LVLSunyaDamag", LVLSunyaDamage);
        PlayerPrefs.SetInt("SunyaLVLAlmaz", SunyaLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazSunya", CostAlmazSunyaUpgrade);
        PlayerPrefs.SetInt("PlusChanceCrit", SkillPlusChanceCrit);
        PlayerPrefs.SetInt("TimeActiveChance", TimeActivePlusChanceSkill);

        // 3 - Джон
        StartJonDamageToSave = StartJonDamage.ToString();
        PlayerPrefs.SetString("StartJonDamag", StartJonDamageToSave);
        JonDamageToSave = JonDamage.ToString();
        PlayerPrefs.SetString("JonDamag", JonDamageToSave);
        CostJonUpgradeToSave = CostJonUpgrade.ToString();
        PlayerPrefs.SetString("CostJon", CostJonUpgradeToSave);
        PlayerPrefs.SetInt("LVLJonDamag", LVLJonDamage);
        PlayerPrefs.SetInt("JonLVLAlmaz", JonLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazJon", CostAlmazJonUpgrade);
        PlayerPrefs.SetInt("BigClickDamage", SkillMultiplierBigClickDamage);

        // 4 - Тони
        StartTonyDamageToSave = StartTonyDamage.ToString();
        PlayerPrefs.SetString("StartTonyDamag", StartTonyDamageToSave);
        TonyDamageToSave = TonyDamage.ToString();
        PlayerPrefs.SetString("TonyDamag", TonyDamageToSave);
        CostTonyUpgradeToSave = CostTonyUpgrade.ToString();
        PlayerPrefs.SetString("CostTony", CostTonyUpgradeToSave);
        PlayerPrefs.SetInt("LVLTonyDamag", LVLTonyDamage);
        PlayerPrefs.SetInt("TonyLVLAlmaz", TonyLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazTony", CostAlmazTonyUpgrade);
        // TimerForOpenWagon is declared among the third character's skills but is written here, as
        // a float under "TimeOpen".
        PlayerPrefs.SetFloat("TimeOpen", TimerForOpenWagon);

        // 5 - Миха
        StartMihaDamageToSave = StartMihaDamage.ToString();
        PlayerPrefs.SetString("StartMihaDamag", StartMihaDamageToSave);
        MihaDamageToSave = MihaDamage.ToString();
        PlayerPrefs.SetString("MihaDamag", MihaDamageToSave);
        CostMihaUpgradeToSave = CostMihaUpgrade.ToString();
        PlayerPrefs.SetString("CostMiha", CostMihaUpgradeToSave);
        PlayerPrefs.SetInt("LVLMihaDamag", LVLMihaDamage);
        PlayerPrefs.SetInt("MihaLVLAlmaz", MihaLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazMiha", CostAlmazMihaUpgrade);
        // The gold-drop skill values are written in this block under "MegaDrop" and
        // "TimeMegaDrop".
        PlayerPrefs.SetFloat("MegaDrop", PlusGoldDrop);
        PlayerPrefs.SetInt("TimeMegaDrop", TimeActiveGoldDropSkill);

        // 6 - Паршиков
        StartParshDamageToSave = StartParshDamage.ToString();
        PlayerPrefs.SetString("StartParshDamag", StartParshDamageToSave);
        ParshDamageToSave = ParshDamage.ToString();
        PlayerPrefs.SetString("ParshDamag", ParshDamageToSave);
        CostParshUpgradeToSave = CostParshUpgrade.ToString();
        PlayerPrefs.SetString("CostParsh", CostParshUpgradeToSave);
        PlayerPrefs.SetInt("LVLParshDamag", LVLParshDamage);
        PlayerPrefs.SetInt("ParshLVLAlmaz", ParshLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazParsh", CostAlmazParshUpgrade);
        PlayerPrefs.SetInt("ChanseToChest", ChanseToSpawnChest);

        // 7 - Анна
        StartAnnaDamageToSave = StartAnnaDamage.ToString();
        PlayerPrefs.SetString("StartAnnaDamag", StartAnnaDamageToSave);
        AnnaDamageToSave = AnnaDamage.ToString();
        PlayerPrefs.SetString("AnnaDamag", AnnaDamageToSave);
        CostAnnaUpgradeToSave = CostAnnaUpgrade.ToString();
        PlayerPrefs.SetString("CostAnna", CostAnnaUpgradeToSave);
        PlayerPrefs.SetInt("LVLAnnaDamag", LVLAnnaDamage);
        PlayerPrefs.SetInt("AnnaLVLAlmaz", AnnaLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazAnna", CostAlmazAnnaUpgrade);
        PlayerPrefs.SetFloat("ClickPlusDPS", ClickPlusDpsMultiplier);

        // 8 - Сара
        StartSaraDamageToSave = StartSaraDamage.ToString();
        PlayerPrefs.SetString("StartSaraDamag", StartSaraDamageToSave);
        SaraDamageToSave = SaraDamage.ToString();
        PlayerPrefs.SetString("SaraDamag", SaraDamageToSave);
        CostSaraUpgradeToSave = CostSaraUpgrade.ToString();
        PlayerPrefs.SetString("CostSara", CostSaraUpgradeToSave);
        PlayerPrefs.SetInt("LVLSaraDamag", LVLSaraDamage);
        PlayerPrefs.SetInt("SaraLVLAlmaz", SaraLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazSara", CostAlmazSaraUpgrade);
        // DPSMultiplier and GoldMultiplier are declared with the seventh character's skills, start
        // at 1, and are stored here as floats.
        PlayerPrefs.SetFloat("DPSMult", DPSMultiplier);
        PlayerPrefs.SetFloat("GoldMult", GoldMultiplier);

        // 9 - Боб
        StartBobDamageToSave = StartBobDamage.ToString();
        PlayerPrefs.SetString("StartBobDamag", StartBobDamageToSave);
        BobDamageToSave = BobDamage.ToString();
        PlayerPrefs.SetString("BobDamag", BobDamageToSave);
        CostBobUpgradeToSave = CostBobUpgrade.ToString();
        PlayerPrefs.SetString("CostBob", CostBobUpgradeToSave);
        PlayerPrefs.SetInt("LVLBobDamag", LVLBobDamage);
        PlayerPrefs.SetInt("BobLVLAlmaz", BobLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazBob", CostAlmazBobUpgrade);
        // Chance10xGold is the only Bob skill written in Bob's block.
        PlayerPrefs.SetInt("Chance10x", Chance10xGold);

        // 10 - Гном
        StartGnumDamageToSave = StartGnumDamage.ToString();
        PlayerPrefs.SetString("StartGnumDamag", StartGnumDamageToSave);
        GnumDamageToSave = GnumDamage.ToString();
        PlayerPrefs.SetString("GnumDamag", GnumDamageToSave);
        CostGnumUpgradeToSave = CostGnumUpgrade.ToString();
        PlayerPrefs.SetString("CostGnum", CostGnumUpgradeToSave);
        PlayerPrefs.SetInt("LVLGnumDamag", LVLGnumDamage);
        PlayerPrefs.SetInt("GnumLVLAlmaz", GnumLVLForAlmaz);
        PlayerPrefs.SetInt("CostAlmazGnum", CostAlmazGnumUpgrade);
        // This is the last write. Save reads nothing back, so loading code has to mirror every key
        // and type above field by field.
        PlayerPrefs.SetFloat("LoseHP", HPWagMultiplier);
    }
}
