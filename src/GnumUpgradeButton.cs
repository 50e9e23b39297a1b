/*
 * Drives Gnum's upgrade button in the Unity UI. Every frame, Update rebuilds Gnum's damage from
 * shared static values in AlmazAndMoney. It writes the per-level DPS gain, the total damage and
 * the upgrade price into Text labels with K, M, B and T suffixes, and swaps the lock sprites and
 * an unaffordable overlay. BuyUpgrade is the public purchase entry point: it spends coins or almaz
 * and raises the level. Purchases cycle between coin and almaz payment, driven by
 * AlmazAndMoney.GnumLVLForAlmaz: at 10 the next purchase costs almaz, and that purchase resets the
 * counter to 1. Start must run first, since it resolves every UI reference by object name.
 */
using UnityEngine;
using UnityEngine.UI;

public class GnumUpgradeButton : MonoBehaviour
{
    /// <summary>
    /// Public sprites set in the Inspector: the unlocked and locked level-up button art, and the
    /// almaz and coin icons swapped into GnumCoinImage when the payment currency changes.
    /// </summary>
    public Sprite UnlockedLVLUp, LockedLVLUp, AlmazSprite, CoinSprite;
    /// <summary>
    /// UI references resolved by name in Start and written by Update every frame.
    /// </summary>
    GameObject GnumLockedImage, BuyGnumLockedImage;
    Text GnumDamageText, CostGnumUpgradeText, GnumLVLText, GnumPlusDPSText;
    Image GnumCoinImage, IconGnumUpgradeButton;
    /// <summary>
    /// True while the next purchase is paid in almaz. It is set whenever GnumLVLForAlmaz reaches 10
    /// and cleared by an almaz purchase. It decides both which price is shown and which branch
    /// BuyUpgrade takes.
    /// </summary>
    bool AlmazCostActive;

    /// <summary>
    /// Scratch values holding one label's scaled number for the current frame; only Update reads
    /// them.
    /// </summary>
    double ForBigDamage;
    double ForBigCostUpgrade;
    double ForBigStartDamage;
    
    Image GnumIcon;
    public Sprite LockIcon;
    public Sprite UnlockIcon;
    void Start()
    {
        // GameObject.Find returns only active objects, and a name it cannot find makes
        // GetComponent throw. Every named object must therefore be active when Start runs,
        // including BuyGnumLockedImage, which Update may hide later.
        GnumIcon = GameObject.Find("GnumIcon").GetComponent<Image>();

        GnumLockedImage = GameObject.Find("GnumLockedImage");
        BuyGnumLockedImage = GameObject.Find("BuyGnumLockedImage");
        IconGnumUpgradeButton = gameObject.GetComponent<Image>();
        GnumCoinImage = GameObject.Find("GnumCoinImage1").GetComponent<Image>();

        // Restores almaz pricing when the loaded state already sits at the tenth step, because
        // AlmazCostActive otherwise starts false.
        if (AlmazAndMoney.GnumLVLForAlmaz == 10)
        {
            GnumCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }

        CostGnumUpgradeText = GameObject.Find("GnumСostClickUpgradeText").GetComponent<Text>();
        GnumDamageText = GameObject.Find("GnumDamageText").GetComponent<Text>();
        GnumLVLText = GameObject.Find("GnumLVLText").GetComponent<Text>();
        GnumPlusDPSText = GameObject.Find("GnumPlusDPSText").GetComponent<Text>();

    }


    void Update()
    {
        // Total damage is recomputed each frame from its three shared factors, so it follows
        // changes made elsewhere: start 5, level 3 and multiplier 2 give 30.
        AlmazAndMoney.GnumDamage = AlmazAndMoney.StartGnumDamage * AlmazAndMoney.LVLGnumDamage * AlmazAndMoney.DPSMultiplier;

        // The DPS line shows what one more level adds, which is the base damage times the
        // multiplier, not the total.
        if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < 1000)
        {
            // Formatting with "{0:0}" and parsing back rounds to a whole number. The result is
            // written into the shared StartGnumDamage itself, so the stored base is rounded every
            // frame while the product stays below 1000.
            var result = string.Format("{0:0}", AlmazAndMoney.StartGnumDamage);
            if (double.TryParse(result, out AlmazAndMoney.StartGnumDamage))
            {
            }
            ForBigStartDamage = AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier;

            // When GnumLVLForAlmaz is 10, the next purchase is the almaz one. "Buff Unlocked"
            // appears only when the level is also exactly 10; "Buff Upgrade" appears at that step
            // for any other level.
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
            }
        }
        // Each band includes its lower bound, so a value of exactly 1000, 1000000 and so on shows
        // in the band that it starts.
        if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= 1000 && AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < 1000000)
        {
            // Scales to thousands, then rounds to two decimals through format and parse. Parsing
            // back drops trailing zeros, so 1500 shows "+1.5K DPS" and 12346 shows "+12.35K DPS".
            ForBigStartDamage = AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier / 1000;
            var result = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(result, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "K DPS";
            }
        }
        else if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= 1000000 && AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < 1000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier) / 1000000;
            var result = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(result, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
            }
        }
        else if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= 1000000000 && AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < 1000000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier) / 1000000000;
            var result = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(result, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
            }
        }
        else if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= 1000000000000 && AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier) / 1000000000000;
            var result = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(result, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
            }
        }
        else if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= 1000000000000000)
        {
            // Above the T band, the loop finds the k with 10^k <= value < 10^(k+1). It stops at
            // 350 because a double cannot exceed about 1.8e308.
            for (int k = 15; k < 350; k++)
            {
                if (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier >= System.Math.Pow(10, k) && AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier < System.Math.Pow(10, k + 1))
                {
                    // Dividing by 10^(k-2) leaves a value of at least 100 and below 1000. That
                    // value is rounded to a whole number and multiplied back, which keeps three
                    // significant digits: 4.5678e16 has k 16, becomes 456.78, rounds to 457 and
                    // returns as about 4.57e16.
                    ForBigStartDamage = (AlmazAndMoney.StartGnumDamage * AlmazAndMoney.DPSMultiplier) / System.Math.Pow(10, k - 2);
                    var result = string.Format("{0:0}", ForBigStartDamage);

                    if (double.TryParse(result, out ForBigStartDamage))
                    {

                    }
                    ForBigStartDamage = ForBigStartDamage * System.Math.Pow(10, k - 2);

                    break;
                }
            }
            if (AlmazAndMoney.GnumLVLForAlmaz == 10 && AlmazAndMoney.LVLGnumDamage == 10)
            {
                // No suffix is added in this band, so these values appear in the default double
                // text formatting.
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else
            if (AlmazAndMoney.GnumLVLForAlmaz == 10)
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            }
            else
            {
                GnumPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
            }
        }




        if (AlmazAndMoney.GnumDamage < 1000)
        {
            var result = string.Format("{0:0}", AlmazAndMoney.GnumDamage);
            if (double.TryParse(result, out AlmazAndMoney.GnumDamage))
            {
            }
            GnumDamageText.text = "" + AlmazAndMoney.GnumDamage;
        }
        if (AlmazAndMoney.GnumDamage >= 1000 && AlmazAndMoney.GnumDamage < 1000000)
        {
            // Uses the same thousand-based bands as the DPS line, with only the suffix after the
            // number and no "DPS" text.
            ForBigDamage = AlmazAndMoney.GnumDamage / 1000;
            var result = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(result, out ForBigDamage))
            {
            }
            GnumDamageText.text = "" + ForBigDamage + "K";
        }
        else if (AlmazAndMoney.GnumDamage >= 1000000 && AlmazAndMoney.GnumDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.GnumDamage / 1000000;
            var result = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(result, out ForBigDamage))
            {

            }
            GnumDamageText.text = "" + ForBigDamage + "M";
        }
        else if (AlmazAndMoney.GnumDamage >= 1000000000 && AlmazAndMoney.GnumDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.GnumDamage / 1000000000;
            var result = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(result, out ForBigDamage))
            {

            }
            GnumDamageText.text = "" + ForBigDamage + "B";
        }
        else if (AlmazAndMoney.GnumDamage >= 1000000000000 && AlmazAndMoney.GnumDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.GnumDamage / 1000000000000;
            var result = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(result, out ForBigDamage))
            {

            }
            GnumDamageText.text = "" + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.GnumDamage >= 1000000000000000)
        {
            // Applies the same three-significant-digit rounding as the DPS line to totals of 1e15
            // and above.
            for (int k = 15; k < 350; k++)
            {
                if (AlmazAndMoney.GnumDamage >= System.Math.Pow(10, k) && AlmazAndMoney.GnumDamage < System.Math.Pow(10, k + 1))
                {
                    ForBigDamage = AlmazAndMoney.GnumDamage / System.Math.Pow(10, k - 2);
                    var result = string.Format("{0:0}", ForBigDamage);

                    if (double.TryParse(result, out ForBigDamage))
                    {

                    }
                    ForBigDamage = ForBigDamage * System.Math.Pow(10, k - 2);

                    break;
                }
            }
            GnumDamageText.text = "" + ForBigDamage;
        }



        // Coin prices go through the suffix bands, while an almaz price is shown as its raw count
        // in the else branch.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.CostGnumUpgrade < 1000)
            {
                // Rounds the shared coin price to a whole number while it is below 1000. A price
                // of 114.49, reached after two 7% increases from 100, is stored, shown and charged
                // as 114 from then on.
                var result = string.Format("{0:0}", AlmazAndMoney.CostGnumUpgrade);
                if (double.TryParse(result, out AlmazAndMoney.CostGnumUpgrade))
                {
                }
                CostGnumUpgradeText.text = "" + AlmazAndMoney.CostGnumUpgrade;
            }

            if (AlmazAndMoney.CostGnumUpgrade >= 1000 && AlmazAndMoney.CostGnumUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostGnumUpgrade / 1000;
                var result = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(result, out ForBigCostUpgrade))
                {
                }
                CostGnumUpgradeText.text = "" + ForBigCostUpgrade + "K";
            }
            else if (AlmazAndMoney.CostGnumUpgrade >= 1000000 && AlmazAndMoney.CostGnumUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostGnumUpgrade / 1000000;
                var result = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(result, out ForBigCostUpgrade))
                {
                }
                CostGnumUpgradeText.text = "" + ForBigCostUpgrade + "M";
            }
            else if (AlmazAndMoney.CostGnumUpgrade >= 1000000000 && AlmazAndMoney.CostGnumUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostGnumUpgrade / 1000000000;
                var result = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(result, out ForBigCostUpgrade))
                {
                }
                CostGnumUpgradeText.text = "" + ForBigCostUpgrade + "B";
            }
            else if (AlmazAndMoney.CostGnumUpgrade >= 1000000000000 && AlmazAndMoney.CostGnumUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostGnumUpgrade / 1000000000000;
                var result = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(result, out ForBigCostUpgrade))
                {
                }
                CostGnumUpgradeText.text = "" + ForBigCostUpgrade + "T";
            }
            else if (AlmazAndMoney.CostGnumUpgrade >= 1000000000000000)
            {
                for (int k = 15; k < 350; k++)
                {
                    if (AlmazAndMoney.CostGnumUpgrade >= System.Math.Pow(10, k) && AlmazAndMoney.CostGnumUpgrade < System.Math.Pow(10, k + 1))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostGnumUpgrade / System.Math.Pow(10, k - 2);
                        var result = string.Format("{0:0}", ForBigCostUpgrade);

                        if (double.TryParse(result, out ForBigCostUpgrade))
                        {

                        }
                        ForBigCostUpgrade = ForBigCostUpgrade * System.Math.Pow(10, k - 2);

                        break;
                    }
                }
                CostGnumUpgradeText.text = "" + ForBigCostUpgrade;
            }
        }
        else
        {
            // The almaz price grows by one per almaz purchase, so it stays small and is shown
            // unscaled.
            CostGnumUpgradeText.text = "" + AlmazAndMoney.CostAlmazGnumUpgrade;
        }


        // A level of zero means Gnum has never been bought, so the locked art is shown.
        GnumLVLText.text = "" + AlmazAndMoney.LVLGnumDamage;

        if (AlmazAndMoney.LVLGnumDamage == 0)
        {
            IconGnumUpgradeButton.sprite = LockedLVLUp;
            GnumIcon.sprite = LockIcon;
        }
        else
        {
            IconGnumUpgradeButton.sprite = UnlockedLVLUp;
            GnumIcon.sprite = UnlockIcon;
            // Once any level is owned, the lock overlay is removed from the scene for good, while
            // both sprites are still reassigned every frame.
            Destroy(GnumLockedImage);
        }

        // The overlay that blocks buying is hidden only when the currency the next purchase needs
        // covers its price. GnumLVLForAlmaz picks the currency here, in step with AlmazCostActive.
        if (AlmazAndMoney.GnumLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazGnumUpgrade)
            {
                BuyGnumLockedImage.SetActive(false);
            }
            else
            {
                BuyGnumLockedImage.SetActive(true);
            }
        }
        else if (AlmazAndMoney.GnumLVLForAlmaz != 10)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostGnumUpgrade)
            {
                BuyGnumLockedImage.SetActive(false);
            }
            else
            {
                BuyGnumLockedImage.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Does nothing when the current currency cannot cover the price. Otherwise it charges the
    /// price, raises LVLGnumDamage by one and advances the coin/almaz cycle.
    /// </summary>
    public void BuyUpgrade()
    {
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostGnumUpgrade)
            {
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostGnumUpgrade;
                // The coin price grows 7% per purchase: 100 becomes 107, then 114.49.
                AlmazAndMoney.CostGnumUpgrade *= 1.07f;
                AlmazAndMoney.LVLGnumDamage += 1;


                // The first level ever bought also raises BandCount by one.
                if (AlmazAndMoney.LVLGnumDamage == 1)
                {
                    AlmazAndMoney.BandCount += 1;
                }
                // GnumLVLForAlmaz counts coin purchases. When it reaches 10, the icon and
                // AlmazCostActive switch to almaz at once, without waiting for the next Update.
                AlmazAndMoney.GnumLVLForAlmaz += 1;
                if (AlmazAndMoney.GnumLVLForAlmaz == 10)
                {
                    GnumCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazGnumUpgrade)
            {
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazGnumUpgrade;
                // The almaz price rises by exactly one per almaz purchase.
                AlmazAndMoney.CostAlmazGnumUpgrade += 1;

                AlmazAndMoney.LVLGnumDamage += 1;

                // Only almaz purchases that take the level to 11 through 101 give the bonus:
                // HPWagMultiplier drops by 0.02 and the base damage triples, so 10 becomes 30.
                // Past level 101, an almaz purchase only adds the level.
                if (AlmazAndMoney.LVLGnumDamage > 10 && AlmazAndMoney.LVLGnumDamage <= 101)
                {
                    AlmazAndMoney.HPWagMultiplier -= 0.02f;
                    AlmazAndMoney.StartGnumDamage *= 3;
                }


                // Resetting to 1 rather than 0 means nine coin purchases bring the counter back to
                // 10. Each cycle is therefore nine coin purchases followed by one almaz purchase,
                // and the coin icon returns immediately.
                AlmazAndMoney.GnumLVLForAlmaz = 1;
                GnumCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        }
    }
}
