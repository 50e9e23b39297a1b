/*
 * Credits the player with money earned while the game was closed and shows that amount in a
 * window. Awake restores three skill cooldown end times and turns the saved exit timestamp into
 * seconds away. Start, which Unity calls after Awake, either destroys the window when no exit time
 * was saved, or rebuilds a per-level wagon health from the static AlmazAndMoney tiers. It then
 * divides that health into a per-second income, adds income times seconds to
 * AlmazAndMoney.MoneyCount and writes the total with a K, M, B or T suffix. DestroyRobbedWindow
 * removes the window on demand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CurDateTime : MonoBehaviour {

    /// <summary>
    /// Exit time read back from the TimeExit key; subtracting it from ActualTime gives
    /// TimeNoInGame.
    /// </summary>
    DateTime OldTime;
    DateTime ActualTime;
    TimeSpan TimeNoInGame;
    /// <summary>
    /// Seconds away, built from whole days, hours, minutes and seconds; stays 0 when no exit time
    /// was saved, so Start then adds nothing.
    /// </summary>
    float SecondNoInGame;

    /// <summary>
    /// Wagon health rebuilt here only to derive income; as a field it starts at 0, so for
    /// MaxNumLevel above 1300, where no tier matches, income is 0.
    /// </summary>
    double CopyHealthWagon;
    double CopyMoneyWagon;

    GameObject RobbedWindow;
    Text RobbedGoldText;

    /// <summary>
    /// Set only when Start destroys the window; both income blocks check it, so nothing is credited
    /// without a saved exit time.
    /// </summary>
    bool WindowDestroyed;

    double RobbedGold;
    /// <summary>
    /// Scaled value shown with a suffix, for example 62522.67 becomes 62.52 for 62.52K.
    /// </summary>
    double ForBigRobbedGold;


    void Awake() {

        SecondNoInGame = 0;

        // The three skill keys are read without their own check, so they must have been saved
        // alongside TimeExit; DateTime.Parse throws on text it cannot read.
        if (PlayerPrefs.HasKey("TimeExit")) {
            TimeAndMoney.Skill1TimeCoolDownToSave = PlayerPrefs.GetString("Skill1Time");
            TimeAndMoney.Skill1TimeEndCoolDown = DateTime.Parse(TimeAndMoney.Skill1TimeCoolDownToSave);

            TimeAndMoney.Skill2TimeCoolDownToSave = PlayerPrefs.GetString("Skill2Time");
            TimeAndMoney.Skill2TimeEndCoolDown = DateTime.Parse(TimeAndMoney.Skill2TimeCoolDownToSave);

            TimeAndMoney.Skill3TimeCoolDownToSave = PlayerPrefs.GetString("Skill3Time");
            TimeAndMoney.Skill3TimeEndCoolDown = DateTime.Parse(TimeAndMoney.Skill3TimeCoolDownToSave);

            TimeAndMoney.TimeToSave = PlayerPrefs.GetString("TimeExit");
            OldTime = DateTime.Parse(TimeAndMoney.TimeToSave);
            ActualTime = DateTime.Now;
            TimeNoInGame = ActualTime.Subtract(OldTime);
            // Summing the components drops fractions of a second. Example: 1 day 2:03:04 gives
            // 86400 + 7200 + 180 + 4 = 93784 seconds.
            SecondNoInGame += (TimeNoInGame.Days) * 86400;
            SecondNoInGame += (TimeNoInGame.Hours) * 3600;
            SecondNoInGame += (TimeNoInGame.Minutes) * 60;
            SecondNoInGame += (TimeNoInGame.Seconds);

            // A clock set back before the saved time gives a negative span, whose components are
            // then all negative or zero; clamping keeps income from being subtracted.
            if (SecondNoInGame < 0) {
                SecondNoInGame = 0;
            }
            
        }
        
    }

    void Start() {
        // Both branches look RobbedWindow up by name, so the scene must contain it when Start
        // runs.
        if (!PlayerPrefs.HasKey("TimeExit")) {
            RobbedWindow = GameObject.Find("RobbedWindow");
            Destroy(RobbedWindow);
            WindowDestroyed = true;
        } else {
            RobbedWindow = GameObject.Find("RobbedWindow");
            RobbedGoldText = GameObject.Find("RobbedGoldText").GetComponent<Text>();
        }

        // Runs when the selected level is below the highest reached; the == block further down
        // handles the highest level itself, and when NumLevel exceeds MaxNumLevel neither block
        // runs.
        if (AlmazAndMoney.NumLevel < AlmazAndMoney.MaxNumLevel && !WindowDestroyed) {
            //Если игрок только заходил в прокачанный мир

            if (AlmazAndMoney.MaxNumLevel <= 50) {
                // The first tier does not set HealthWagonCounter here, so its growth factor is
                // whatever AlmazAndMoney already holds.
                CopyHealthWagon = 10.0d;
            }
            else if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) {
                CopyHealthWagon = 6.5e+9d;
                AlmazAndMoney.HealthWagonCounter = 1.3f;
            }
            else if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300) {
                CopyHealthWagon = 1.53e+38d;
                AlmazAndMoney.HealthWagonCounter = 1.15f;
            }


            // Counting from 0 compounds WorldNumLevel times. Example: tier two with WorldNumLevel
            // 3 gives 6.5e9 × 1.3³ ≈ 1.43e10.
            for (int i = 0; i < AlmazAndMoney.WorldNumLevel; i++) {
                CopyHealthWagon = CopyHealthWagon * AlmazAndMoney.HealthWagonCounter;
            }

            // The divisor grows with the absolute level: 15 up to 20, 25 up to 40, 35 up to 100,
            // then 40. Example: health 10 at NumLevel 10 gives about 0.667 per second, so 93784
            // seconds credit about 62523.
            if (AlmazAndMoney.NumLevel <= 20) {
                CopyMoneyWagon = CopyHealthWagon / 15; //Доход от уровня в 20 раз будет 135%
            } else if (AlmazAndMoney.NumLevel > 20 && AlmazAndMoney.NumLevel <= 40) {
                CopyMoneyWagon = CopyHealthWagon / 25; //Доход от уровня в 40 раз будет 160%
            } else if (AlmazAndMoney.NumLevel > 40 && AlmazAndMoney.NumLevel <= 100) {
                CopyMoneyWagon = CopyHealthWagon / 35; //Доход от уровня в 100 раз будет 185%
            } else {
                CopyMoneyWagon = CopyHealthWagon / 40; //Доход от уровня в 140 раз будет 210%
            }


            // Total added equals per-second income times seconds away; RobbedGold keeps the same
            // value for display.
            AlmazAndMoney.MoneyCount += (CopyMoneyWagon * SecondNoInGame);
            RobbedGold = (CopyMoneyWagon * SecondNoInGame);

            //Заработал суша денег
            if (RobbedGold < 1000) {
                // Rounds to a whole number through text. The next check is a separate if rather
                // than else if, so a value that rounds up to 1000 also enters the thousands
                // branch, which overwrites the text with 1K.
                string s = string.Format("{0:0}", RobbedGold);
                if (double.TryParse(s, out RobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + RobbedGold;
            }

            //Заработал тысяч денег
            if (RobbedGold >= 1000 && RobbedGold < 1000000) {
                ForBigRobbedGold = RobbedGold / 1000;
                // Formatting to two decimals and parsing back drops trailing zeros in the shown
                // text, so 5.50 is displayed as 5.5K.
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }

                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "K";
            }

            //Заработал миллион денег
            else if (RobbedGold >= 1000000 && RobbedGold < 1000000000) {
                ForBigRobbedGold = RobbedGold / 1000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "M";
            }

            //Заработал миллиард денег
            else if (RobbedGold >= 1000000000 && RobbedGold < 1000000000000) {
                ForBigRobbedGold = RobbedGold / 1000000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "B";
            }

            //Заработал Триллиона денег
            else if (RobbedGold >= 1000000000000 && RobbedGold < 1000000000000000) {
                ForBigRobbedGold = RobbedGold / 1000000000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "T";
            }

            //Заработал Квадриллион денег
            else if (RobbedGold >= 1000000000000000) {
                // Above the named suffixes, finds the power of ten holding RobbedGold and keeps
                // three significant digits. Example: 4.567e17 with i=17 gives 456.7, rounded to 457,
                // shown as 4.57E+17.
                for (int i = 15; i < 350; i++) {
                    if (RobbedGold >= Math.Pow(10, i) && RobbedGold < Math.Pow(10, i + 1)) {
                        ForBigRobbedGold = RobbedGold / Math.Pow(10, i - 2);
                        string s = string.Format("{0:0}", ForBigRobbedGold);
                        if (double.TryParse(s, out ForBigRobbedGold)) {
                        }
                        ForBigRobbedGold = ForBigRobbedGold * Math.Pow(10, i - 2);
                        break;
                    }
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold;
            }
        }



        if (AlmazAndMoney.NumLevel == AlmazAndMoney.MaxNumLevel && !WindowDestroyed) {
            if (AlmazAndMoney.MaxNumLevel <= 50) {
                CopyHealthWagon = 10.0d;
            }
            else if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) {
                CopyHealthWagon = 6.5e+9d;
                AlmazAndMoney.HealthWagonCounter = 1.3f;
            }
            else if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300) {
                CopyHealthWagon = 1.53e+38d;
                AlmazAndMoney.HealthWagonCounter = 1.15f;
            }


            // Starting at 1 multiplies one time fewer than the block above: tier two with
            // WorldNumLevel 3 gives 6.5e9 × 1.3² ≈ 1.10e10.
            for (int i = 1; i < AlmazAndMoney.WorldNumLevel; i++) {
                CopyHealthWagon = CopyHealthWagon * AlmazAndMoney.HealthWagonCounter;
            }

            // At the highest level the divisor is 15 whatever NumLevel is.
            CopyMoneyWagon = CopyHealthWagon / 15; //Доход от уровня в 20 раз будет 135%

            AlmazAndMoney.MoneyCount += (CopyMoneyWagon * SecondNoInGame);
            RobbedGold = (CopyMoneyWagon * SecondNoInGame);

            //Заработал суша денег
            if (RobbedGold < 1000) {
                string s = string.Format("{0:0}", RobbedGold);
                if (double.TryParse(s, out RobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + RobbedGold;
            }

            //Заработал тысяч денег
            if (RobbedGold >= 1000 && RobbedGold < 1000000) {
                ForBigRobbedGold = RobbedGold / 1000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }

                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "K";
            }

            //Заработал миллион денег
            else if (RobbedGold >= 1000000 && RobbedGold < 1000000000) {
                ForBigRobbedGold = RobbedGold / 1000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "M";
            }

            //Заработал миллиард денег
            else if (RobbedGold >= 1000000000 && RobbedGold < 1000000000000) {
                ForBigRobbedGold = RobbedGold / 1000000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "B";
            }

            //Заработал Триллиона денег
            else if (RobbedGold >= 1000000000000 && RobbedGold < 1000000000000000) {
                ForBigRobbedGold = RobbedGold / 1000000000000;
                string s = string.Format("{0:0.00}", ForBigRobbedGold);
                if (double.TryParse(s, out ForBigRobbedGold)) {
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold + "T";
            }

            //Заработал Квадриллион денег
            else if (RobbedGold >= 1000000000000000) {
                // Same three-significant-digit rounding as the matching loop above. Example:
                // 2.3456e15 with i=15 gives 234.56, rounded to 235, shown as 2.35E+15.
                for (int i = 15; i < 350; i++) {
                    if (RobbedGold >= Math.Pow(10, i) && RobbedGold < Math.Pow(10, i + 1)) {
                        ForBigRobbedGold = RobbedGold / Math.Pow(10, i - 2);
                        string s = string.Format("{0:0}", ForBigRobbedGold);
                        if (double.TryParse(s, out ForBigRobbedGold)) {
                        }
                        ForBigRobbedGold = ForBigRobbedGold * Math.Pow(10, i - 2);
                        break;
                    }
                }
                RobbedGoldText.text = string.Empty + ForBigRobbedGold;
            }
        }
    }

    /// <summary>
    /// Destroys the window that Start found by name; the money already credited is unchanged.
    /// </summary>
    public void DestroyRobbedWindow() {
        Destroy(RobbedWindow);
    } 


}
