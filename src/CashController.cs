/*
 * Restores saved progress from PlayerPrefs into the static fields of AlmazAndMoney when its object
 * wakes, and keeps the device screen from sleeping while the game runs. Loading happens only when
 * a "Money" key exists, so without a save every AlmazAndMoney field keeps the value the rest of
 * the code gave it. Doubles are saved as text and restored in pairs of fields: the raw string goes
 * in a ...ToSave field and the parsed number in its partner. Awake runs before any Start in the
 * scene, so scripts that read AlmazAndMoney in Start see the loaded values.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no fields of its own; everything it loads goes into AlmazAndMoney's statics, which outlive
/// this object and any scene change.
/// </summary>
public class CashController : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		
		// The "Money" key stands for the whole save; no other key is checked, and GetInt or
		// GetFloat on a missing key returns 0.
		if(PlayerPrefs.HasKey("Money"))
		{
			// Normal game speed (1) is set only on this path; with no save, timeScale is left as
			// it is.
			Time.timeScale=1;
			// PlayerPrefs stores only int, float and string, so doubles are saved as text to keep
			// their full range and precision; the text lands in MoneyCountToSave.
			AlmazAndMoney.MoneyCountToSave = PlayerPrefs.GetString("Money");
			// On a parse failure TryParse sets MoneyCount to 0, so bad or absent text loads as
			// zero rather than throwing; the empty block adds no other handling.
			if(double.TryParse(AlmazAndMoney.MoneyCountToSave, out AlmazAndMoney.MoneyCount))
			{
			}
			// Every double below uses the same read-then-parse pattern with its own key and field
			// pair.
			AlmazAndMoney.DPSToSave = PlayerPrefs.GetString("DamagePerSecond");
			if(double.TryParse(AlmazAndMoney.DPSToSave, out AlmazAndMoney.DPS))
			{
			}
			// Keys must match, character for character, those used when the save was written; a
			// mismatch quietly loads 0 instead of failing.
			AlmazAndMoney.CounterForBanner = PlayerPrefs.GetInt("CounterBannerr");
			AlmazAndMoney.AlmazCount = PlayerPrefs.GetInt("Almaz");
			AlmazAndMoney.HighScore = PlayerPrefs.GetInt("Highscore");
			AlmazAndMoney.BandCount = PlayerPrefs.GetInt("BandCounted");
			AlmazAndMoney.MaxNumLevel = PlayerPrefs.GetInt("MaxNumLVL");
			AlmazAndMoney.NumLevel = PlayerPrefs.GetInt("NumerLVL");
			AlmazAndMoney.WorldNumLevel = PlayerPrefs.GetInt("WorlNumLVL");
			AlmazAndMoney.CurWorldNumLevel = PlayerPrefs.GetInt("CurWorlNumLVL");
			// Floats are read directly and need no parsing.
			AlmazAndMoney.HealthWagonCounter = PlayerPrefs.GetFloat("HealthCounter");
			
			// From here the values come in blocks: starting damage, current damage and upgrade
			// cost as parsed strings, then a level, an Almaz level and an Almaz upgrade cost as
			// ints, then one or two extra values ending the block.
			AlmazAndMoney.StartClickDamageToSave = PlayerPrefs.GetString("StartClickDamag");
			if(double.TryParse(AlmazAndMoney.StartClickDamageToSave, out AlmazAndMoney.StartClickDamage))
			{
			}
			AlmazAndMoney.ClickDamageToSave = PlayerPrefs.GetString("ClickDamag");
			if(double.TryParse(AlmazAndMoney.ClickDamageToSave, out AlmazAndMoney.ClickDamage))
			{
			}
			AlmazAndMoney.CostClickUpgradeToSave = PlayerPrefs.GetString("CostClick");
			if(double.TryParse(AlmazAndMoney.CostClickUpgradeToSave, out AlmazAndMoney.CostClickUpgrade))
			{
			}
			AlmazAndMoney.LVLClickDamage = PlayerPrefs.GetInt("LVLClickDamag");
			AlmazAndMoney.ClickLVLForAlmaz = PlayerPrefs.GetInt("ClickLVLAlmaz");
			AlmazAndMoney.CostAlmazClickUpgrade = PlayerPrefs.GetInt("CostAlmazClick");
			// The critical chance read here is adjusted further down, once the skill bonus it
			// depends on has been loaded.
			AlmazAndMoney.ChanseCriticalClickDamage = PlayerPrefs.GetInt("CritChance");
			AlmazAndMoney.CriticalClickMultiplier = PlayerPrefs.GetFloat("MultiCritChance");
			
			AlmazAndMoney.StartSunyaDamageToSave = PlayerPrefs.GetString("StartSunyaDamag");
			if(double.TryParse(AlmazAndMoney.StartSunyaDamageToSave, out AlmazAndMoney.StartSunyaDamage))
			{
			}
			AlmazAndMoney.SunyaDamageToSave = PlayerPrefs.GetString("SunyaDamag");
			if(double.TryParse(AlmazAndMoney.SunyaDamageToSave, out AlmazAndMoney.SunyaDamage))
			{
			}
			AlmazAndMoney.CostSunyaUpgradeToSave = PlayerPrefs.GetString("CostSunya");
			if(double.TryParse(AlmazAndMoney.CostSunyaUpgradeToSave, out AlmazAndMoney.CostSunyaUpgrade))
			{
			}
			AlmazAndMoney.LVLSunyaDamage = PlayerPrefs.GetInt("LVLSunyaDamag");
			AlmazAndMoney.SunyaLVLForAlmaz = PlayerPrefs.GetInt("SunyaLVLAlmaz");
			AlmazAndMoney.CostAlmazSunyaUpgrade = PlayerPrefs.GetInt("CostAlmazSunya");
			// Must be read before the adjustment below subtracts it from the critical chance;
			// placed after it, the subtraction would use whatever the field held before loading.
			AlmazAndMoney.SkillPlusChanceCrit = PlayerPrefs.GetInt("PlusChanceCrit");
			AlmazAndMoney.TimeActivePlusChanceSkill = PlayerPrefs.GetInt("TimeActiveChance");
			// Subtracts the saved skill bonus only when the chance is 20 or more, taken as the sign
			// that the bonus (20 at first) was still applied at save time. Example: saved 30 with
			// bonus 10 loads as 20.
			if(AlmazAndMoney.ChanseCriticalClickDamage>=20)
			{
				AlmazAndMoney.ChanseCriticalClickDamage-=AlmazAndMoney.SkillPlusChanceCrit;
			}
			
			// Each later block repeats the six-value layout described above, then ends with its
			// own extra values.
			AlmazAndMoney.StartJonDamageToSave = PlayerPrefs.GetString("StartJonDamag");
			if(double.TryParse(AlmazAndMoney.StartJonDamageToSave, out AlmazAndMoney.StartJonDamage))
			{
			}
			AlmazAndMoney.JonDamageToSave = PlayerPrefs.GetString("JonDamag");
			if(double.TryParse(AlmazAndMoney.JonDamageToSave, out AlmazAndMoney.JonDamage))
			{
			}
			AlmazAndMoney.CostJonUpgradeToSave = PlayerPrefs.GetString("CostJon");
			if(double.TryParse(AlmazAndMoney.CostJonUpgradeToSave, out AlmazAndMoney.CostJonUpgrade))
			{
			}
			AlmazAndMoney.LVLJonDamage = PlayerPrefs.GetInt("LVLJonDamag");
			AlmazAndMoney.JonLVLForAlmaz = PlayerPrefs.GetInt("JonLVLAlmaz");
			AlmazAndMoney.CostAlmazJonUpgrade = PlayerPrefs.GetInt("CostAlmazJon");
			// Read with GetInt, so this multiplier is a whole number, unlike the float multipliers
			// read in other blocks.
			AlmazAndMoney.SkillMultiplierBigClickDamage = PlayerPrefs.GetInt("BigClickDamage");
			
			AlmazAndMoney.StartTonyDamageToSave = PlayerPrefs.GetString("StartTonyDamag");
			if(double.TryParse(AlmazAndMoney.StartTonyDamageToSave, out AlmazAndMoney.StartTonyDamage))
			{
			}
			AlmazAndMoney.TonyDamageToSave = PlayerPrefs.GetString("TonyDamag");
			if(double.TryParse(AlmazAndMoney.TonyDamageToSave, out AlmazAndMoney.TonyDamage))
			{
			}
			AlmazAndMoney.CostTonyUpgradeToSave = PlayerPrefs.GetString("CostTony");
			if(double.TryParse(AlmazAndMoney.CostTonyUpgradeToSave, out AlmazAndMoney.CostTonyUpgrade))
			{
			}
			AlmazAndMoney.LVLTonyDamage = PlayerPrefs.GetInt("LVLTonyDamag");
			AlmazAndMoney.TonyLVLForAlmaz = PlayerPrefs.GetInt("TonyLVLAlmaz");
			AlmazAndMoney.CostAlmazTonyUpgrade = PlayerPrefs.GetInt("CostAlmazTony");
			AlmazAndMoney.TimerForOpenWagon = PlayerPrefs.GetFloat("TimeOpen");
			
			AlmazAndMoney.StartMihaDamageToSave = PlayerPrefs.GetString("StartMihaDamag");
			if(double.TryParse(AlmazAndMoney.StartMihaDamageToSave, out AlmazAndMoney.StartMihaDamage))
			{
			}
			AlmazAndMoney.MihaDamageToSave = PlayerPrefs.GetString("MihaDamag");
			if(double.TryParse(AlmazAndMoney.MihaDamageToSave, out AlmazAndMoney.MihaDamage))
			{
			}
			AlmazAndMoney.CostMihaUpgradeToSave = PlayerPrefs.GetString("CostMiha");
			if(double.TryParse(AlmazAndMoney.CostMihaUpgradeToSave, out AlmazAndMoney.CostMihaUpgrade))
			{
			}
			AlmazAndMoney.LVLMihaDamage = PlayerPrefs.GetInt("LVLMihaDamag");
			AlmazAndMoney.MihaLVLForAlmaz = PlayerPrefs.GetInt("MihaLVLAlmaz");
			AlmazAndMoney.CostAlmazMihaUpgrade = PlayerPrefs.GetInt("CostAlmazMiha");
			// This block ends with a float and an int; the getter chosen for each key fixes the
			// type it is read as.
			AlmazAndMoney.PlusGoldDrop = PlayerPrefs.GetFloat("MegaDrop");
			AlmazAndMoney.TimeActiveGoldDropSkill = PlayerPrefs.GetInt("TimeMegaDrop");
			
			AlmazAndMoney.StartParshDamageToSave = PlayerPrefs.GetString("StartParshDamag");
			if(double.TryParse(AlmazAndMoney.StartParshDamageToSave, out AlmazAndMoney.StartParshDamage))
			{
			}
			AlmazAndMoney.ParshDamageToSave = PlayerPrefs.GetString("ParshDamag");
			if(double.TryParse(AlmazAndMoney.ParshDamageToSave, out AlmazAndMoney.ParshDamage))
			{
			}
			AlmazAndMoney.CostParshUpgradeToSave = PlayerPrefs.GetString("CostParsh");
			if(double.TryParse(AlmazAndMoney.CostParshUpgradeToSave, out AlmazAndMoney.CostParshUpgrade))
			{
			}
			AlmazAndMoney.LVLParshDamage = PlayerPrefs.GetInt("LVLParshDamag");
			AlmazAndMoney.ParshLVLForAlmaz = PlayerPrefs.GetInt("ParshLVLAlmaz");
			AlmazAndMoney.CostAlmazParshUpgrade = PlayerPrefs.GetInt("CostAlmazParsh");
			AlmazAndMoney.ChanseToSpawnChest = PlayerPrefs.GetInt("ChanseToChest");
			
			AlmazAndMoney.StartAnnaDamageToSave = PlayerPrefs.GetString("StartAnnaDamag");
			if(double.TryParse(AlmazAndMoney.StartAnnaDamageToSave, out AlmazAndMoney.StartAnnaDamage))
			{
			}
			AlmazAndMoney.AnnaDamageToSave = PlayerPrefs.GetString("AnnaDamag");
			if(double.TryParse(AlmazAndMoney.AnnaDamageToSave, out AlmazAndMoney.AnnaDamage))
			{
			}
			AlmazAndMoney.CostAnnaUpgradeToSave = PlayerPrefs.GetString("CostAnna");
			if(double.TryParse(AlmazAndMoney.CostAnnaUpgradeToSave, out AlmazAndMoney.CostAnnaUpgrade))
			{
			}
			AlmazAndMoney.LVLAnnaDamage = PlayerPrefs.GetInt("LVLAnnaDamag");
			AlmazAndMoney.AnnaLVLForAlmaz = PlayerPrefs.GetInt("AnnaLVLAlmaz");
			AlmazAndMoney.CostAlmazAnnaUpgrade = PlayerPrefs.GetInt("CostAlmazAnna");
			AlmazAndMoney.ClickPlusDpsMultiplier = PlayerPrefs.GetFloat("ClickPlusDPS");
			
			AlmazAndMoney.StartSaraDamageToSave = PlayerPrefs.GetString("StartSaraDamag");
			if(double.TryParse(AlmazAndMoney.StartSaraDamageToSave, out AlmazAndMoney.StartSaraDamage))
			{
			}
			AlmazAndMoney.SaraDamageToSave = PlayerPrefs.GetString("SaraDamag");
			if(double.TryParse(AlmazAndMoney.SaraDamageToSave, out AlmazAndMoney.SaraDamage))
			{
			}
			AlmazAndMoney.CostSaraUpgradeToSave = PlayerPrefs.GetString("CostSara");
			if(double.TryParse(AlmazAndMoney.CostSaraUpgradeToSave, out AlmazAndMoney.CostSaraUpgrade))
			{
			}
			AlmazAndMoney.LVLSaraDamage = PlayerPrefs.GetInt("LVLSaraDamag");
			AlmazAndMoney.SaraLVLForAlmaz = PlayerPrefs.GetInt("SaraLVLAlmaz");
			AlmazAndMoney.CostAlmazSaraUpgrade = PlayerPrefs.GetInt("CostAlmazSara");
			// Two multipliers close this block instead of one.
			AlmazAndMoney.DPSMultiplier = PlayerPrefs.GetFloat("DPSMult");
			AlmazAndMoney.GoldMultiplier = PlayerPrefs.GetFloat("GoldMult");
			
			AlmazAndMoney.StartBobDamageToSave = PlayerPrefs.GetString("StartBobDamag");
			if(double.TryParse(AlmazAndMoney.StartBobDamageToSave, out AlmazAndMoney.StartBobDamage))
			{
			}
			AlmazAndMoney.BobDamageToSave = PlayerPrefs.GetString("BobDamag");
			if(double.TryParse(AlmazAndMoney.BobDamageToSave, out AlmazAndMoney.BobDamage))
			{
			}
			AlmazAndMoney.CostBobUpgradeToSave = PlayerPrefs.GetString("CostBob");
			if(double.TryParse(AlmazAndMoney.CostBobUpgradeToSave, out AlmazAndMoney.CostBobUpgrade))
			{
			}
			AlmazAndMoney.LVLBobDamage = PlayerPrefs.GetInt("LVLBobDamag");
			AlmazAndMoney.BobLVLForAlmaz = PlayerPrefs.GetInt("BobLVLAlmaz");
			AlmazAndMoney.CostAlmazBobUpgrade = PlayerPrefs.GetInt("CostAlmazBob");
			AlmazAndMoney.Chance10xGold = PlayerPrefs.GetInt("Chance10x");
			
			AlmazAndMoney.StartGnumDamageToSave = PlayerPrefs.GetString("StartGnumDamag");
			if(double.TryParse(AlmazAndMoney.StartGnumDamageToSave, out AlmazAndMoney.StartGnumDamage))
			{
			}
			AlmazAndMoney.GnumDamageToSave = PlayerPrefs.GetString("GnumDamag");
			if(double.TryParse(AlmazAndMoney.GnumDamageToSave, out AlmazAndMoney.GnumDamage))
			{
			}
			AlmazAndMoney.CostGnumUpgradeToSave = PlayerPrefs.GetString("CostGnum");
			if(double.TryParse(AlmazAndMoney.CostGnumUpgradeToSave, out AlmazAndMoney.CostGnumUpgrade))
			{
			}
			AlmazAndMoney.LVLGnumDamage = PlayerPrefs.GetInt("LVLGnumDamag");
			AlmazAndMoney.GnumLVLForAlmaz = PlayerPrefs.GetInt("GnumLVLAlmaz");
			AlmazAndMoney.CostAlmazGnumUpgrade = PlayerPrefs.GetInt("CostAlmazGnum");
			// Last value restored; any saved key not read in this method stays unused at startup.
			AlmazAndMoney.HPWagMultiplier = PlayerPrefs.GetFloat("LoseHP");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Assigned every frame; the setting is global, so the screen stays awake for the whole
		// session unless other code changes it.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
