/*
 * Drives one upgrade button for Tony. Each frame Update derives TonyDamage in the shared static
 * AlmazAndMoney state from start damage, level and DPSMultiplier, then fills UI Text objects that
 * Start found by name with the per-level DPS gain, total damage, next cost and level. The
 * per-level gain, as well as the damage and cost, is scaled into K/M/B/T form. The public
 * BuyUpgrade spends MoneyCount until TonyLVLForAlmaz reaches 10, then AlmazCount for one purchase
 * that resets the counter to 1 and adds TimerForOpenWagon and damage bonuses. AlmazCostActive
 * mirrors the counter and picks the currency, and Start must run before Update fills the
 * references.
 */
using UnityEngine;
using UnityEngine.UI;

public class TonyUpgradeButton : MonoBehaviour
{
    /// <summary>
    /// Destroyed by Update on the first frame in which LVLTonyDamage is not zero.
    /// </summary>
    GameObject TonyLockedImage;
    /// <summary>
    /// Update shows this overlay while the balance of the current purchase currency is below the
    /// cost, and hides it otherwise.
    /// </summary>
    GameObject BuyTonyLockedImage;

    Text TonyDamageText;
    Text CostTonyUpgradeText;
    Text TonyLVLText;
    Text TonyPlusDPSText;


    Image TonyCoinImage;
    Image IconTonyUpgradeButton;

    /// <summary>
    /// Button sprites: LockedLVLUp while LVLTonyDamage is 0, and UnlockedLVLUp from the first level
    /// on.
    /// </summary>
    public Sprite UnlockedLVLUp;
    public Sprite LockedLVLUp;

    /// <summary>
    /// Currency icon for TonyCoinImage: AlmazSprite while the Almaz-priced purchase is pending,
    /// CoinSprite once it is bought.
    /// </summary>
    public Sprite AlmazSprite;
    public Sprite CoinSprite;

    /// <summary>
    /// True while the next purchase costs Almaz. Start and BuyUpgrade set it when TonyLVLForAlmaz
    /// is 10, and an Almaz purchase clears it.
    /// </summary>
    bool AlmazCostActive;

    /// <summary>
    /// Scratch values for the scaled damage and cost text, rewritten each frame before use.
    /// </summary>
    double ForBigDamage;
    double ForBigCostUpgrade;
    /// <summary>
    /// Scratch value for the per-level gain, start damage times DPSMultiplier, after scaling for
    /// the bonus line.
    /// </summary>
    double ForBigStartDamage;
    Image TonyIcon;
    /// <summary>
    /// Sprites for TonyIcon, chosen by the same zero-level test as the button sprites.
    /// </summary>
    public Sprite LockIcon;
    public Sprite UnlockIcon;
    // Start is called before the first frame update
    void Start()
    {
        // Lookups go by exact object name, so a renamed or inactive object leaves the lookup null
        // and GetComponent throws here.
        TonyIcon = GameObject.Find("TonyIcon").GetComponent<Image>();
        TonyLockedImage = GameObject.Find("TonyLockedImage");
        BuyTonyLockedImage = GameObject.Find("BuyTonyLockedImage");

        IconTonyUpgradeButton = this.gameObject.GetComponent<Image>();
        
        TonyCoinImage = GameObject.Find("TonyCoinImage1").GetComponent<Image>();
        // Restores the Almaz-priced state when the shared counter already sits at 10, so the first
        // frame shows the right currency.
        if (AlmazAndMoney.TonyLVLForAlmaz == 10)
        {
            TonyCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }


        CostTonyUpgradeText = GameObject.Find("TonyСostClickUpgradeText").GetComponent<Text>();
        TonyDamageText = GameObject.Find("TonyDamageText").GetComponent<Text>();
        TonyLVLText = GameObject.Find("TonyLVLText").GetComponent<Text>();
        TonyPlusDPSText = GameObject.Find("TonyPlusDPSText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Derived anew each frame; e.g. start 5, level 12 and multiplier 2 give 120.
        AlmazAndMoney.TonyDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.LVLTonyDamage * AlmazAndMoney.DPSMultiplier;



        // The bonus line shows one coin level's gain, StartTonyDamage times DPSMultiplier. When
        // TonyLVLForAlmaz is 10, it previews the Almaz purchase instead: "Buff Unlocked" with the
        // gain at level 10, whose purchase reaches 11, and "x3 DPS, Buff Upgrade" otherwise.
        if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < 1000)
        {
            // Rounds StartTonyDamage itself, not the product, by writing the format/parse result
            // into the shared field. TonyDamage was already computed above, so it sees the rounded
            // start value on the next frame. E.g. start 2.4 with multiplier 3 gives 7.2, the start
            // becomes 2, and the line reads +6 DPS.
            string value = string.Format("{0:0}", AlmazAndMoney.StartTonyDamage);

            if (double.TryParse(value, out AlmazAndMoney.StartTonyDamage))
            {

            }
                        if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + (int)(AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier) + " DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + (int)(AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier) + " DPS";
            }
        }

        if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier > 1000 && AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < 1000000)
        {
            // E.g. start 500 with multiplier 4 gives 2000, divided by 1000 is 2, formatted "2.00"
            // and parsed back to 2, so the line reads +2K DPS.
            ForBigStartDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier / 1000;

            string values = string.Format("{0:0.00}", ForBigStartDamage);

            if (double.TryParse(values, out ForBigStartDamage))
            {

            }

            if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "K DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "K DPS";
            }
        }
        else if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier > 1000000 && AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < 1000000000)
        {
            // Same scaling in millions; e.g. a gain of 3,456,789 gives 3.456789, then "3.46",
            // shown as +3.46M DPS.
            ForBigStartDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier / 1000000;
            string values = string.Format("{0:0.00}", ForBigStartDamage);

            if (double.TryParse(values, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "M DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
            }
        }
        else if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier > 1000000000 && AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < 1000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier / 1000000000;
            string values = string.Format("{0:0.00}", ForBigStartDamage);

            if (double.TryParse(values, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "B DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
            }
        }
        else if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier > 1000000000000 && AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier / 1000000000000;
            string values = string.Format("{0:0.00}", ForBigStartDamage);

            if (double.TryParse(values, out ForBigStartDamage))
            {

            }
            if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "T DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
            }
        }
        else if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier > 1000000000000000)
        {
            // Finds i with 10^i <= gain < 10^(i+1), divides by 10^(i-2), rounds to a whole number
            // and multiplies back, keeping three significant digits; e.g. 7.891e16 gives 789.1,
            // then 789, then about 7.89e16.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier >= System.Math.Pow(10, i) && AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier < System.Math.Pow(10, i + 1))
                {
                    ForBigStartDamage = AlmazAndMoney.StartTonyDamage * AlmazAndMoney.DPSMultiplier / System.Math.Pow(10, i - 2);
                    string values = string.Format("{0:0}", ForBigStartDamage);

                    if (double.TryParse(values, out ForBigStartDamage))
                    {

                    }

                    ForBigStartDamage = ForBigStartDamage * System.Math.Pow(10, i - 2);
                    break;
                }

            }


            if (AlmazAndMoney.TonyLVLForAlmaz == 10 && AlmazAndMoney.LVLTonyDamage == 10)
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + " DPS" + "   Buff Unlocked";
            }
            else if (AlmazAndMoney.TonyLVLForAlmaz == 10)
            {
                TonyPlusDPSText.text = "x3 DPS, Buff Upgrade";
            }
            else
            {
                TonyPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
            }
        }



        if (AlmazAndMoney.TonyDamage < 1000)
        {
            // Rounds the shared TonyDamage in place with no decimals, so 99.5 or 99.7 is stored
            // and shown as 100.
            string value = string.Format("{0:0}", AlmazAndMoney.TonyDamage);

            if (double.TryParse(value, out AlmazAndMoney.TonyDamage))
            {

            }
            TonyDamageText.text = string.Empty + AlmazAndMoney.TonyDamage;
        }

        if (AlmazAndMoney.TonyDamage > 1000 && AlmazAndMoney.TonyDamage < 1000000)
        {
            // E.g. 2500 damage gives 2.5, formatted "2.50" and parsed back to 2.5, so the text
            // reads 2.5K.
            ForBigDamage = AlmazAndMoney.TonyDamage / 1000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }

            TonyDamageText.text = string.Empty + ForBigDamage + "K";
        }

        else if (AlmazAndMoney.TonyDamage > 1000000 && AlmazAndMoney.TonyDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.TonyDamage / 1000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            TonyDamageText.text = string.Empty + ForBigDamage + "M";
        }

        else if (AlmazAndMoney.TonyDamage > 1000000000 && AlmazAndMoney.TonyDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.TonyDamage / 1000000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            TonyDamageText.text = string.Empty + ForBigDamage + "B";
        }

        else if (AlmazAndMoney.TonyDamage > 1000000000000 && AlmazAndMoney.TonyDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.TonyDamage / 1000000000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            TonyDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.TonyDamage > 1000000000000000)
        {
            // Beyond the T range, keeps three significant digits of the damage and shows it as a
            // plain double with no suffix.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.TonyDamage >= System.Math.Pow(10, i) && AlmazAndMoney.TonyDamage < System.Math.Pow(10, i + 1))
                {
                    ForBigDamage = AlmazAndMoney.TonyDamage / System.Math.Pow(10, i - 2);
                    string values = string.Format("{0:0}", ForBigDamage);

                    if (double.TryParse(values, out ForBigDamage))
                    {

                    }

                    ForBigDamage = ForBigDamage * System.Math.Pow(10, i - 2);
                    break;
                }

            }
            TonyDamageText.text = string.Empty + ForBigDamage;
        }







        // While coins are the currency, the cost text uses the same scaling as damage; otherwise
        // it shows the plain Almaz cost.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.CostTonyUpgrade < 1000)
            {
                // The rounding writes back into the shared CostTonyUpgrade, so BuyUpgrade
                // subtracts the rounded value.
                string value = string.Format("{0:0}", AlmazAndMoney.CostTonyUpgrade);

                if (double.TryParse(value, out AlmazAndMoney.CostTonyUpgrade))
                {

                }
                CostTonyUpgradeText.text = string.Empty + AlmazAndMoney.CostTonyUpgrade;
            }

            if (AlmazAndMoney.CostTonyUpgrade > 1000 && AlmazAndMoney.CostTonyUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostTonyUpgrade / 1000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }

                CostTonyUpgradeText.text = string.Empty + ForBigCostUpgrade + "K";
            }


            else if (AlmazAndMoney.CostTonyUpgrade > 1000000 && AlmazAndMoney.CostTonyUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostTonyUpgrade / 1000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostTonyUpgradeText.text = string.Empty + ForBigCostUpgrade + "M";
            }


            else if (AlmazAndMoney.CostTonyUpgrade > 1000000000 && AlmazAndMoney.CostTonyUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostTonyUpgrade / 1000000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostTonyUpgradeText.text = string.Empty + ForBigCostUpgrade + "B";
            }


            else if (AlmazAndMoney.CostTonyUpgrade > 1000000000000 && AlmazAndMoney.CostTonyUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostTonyUpgrade / 1000000000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostTonyUpgradeText.text = string.Empty + ForBigCostUpgrade + "T";
            }

            else if (AlmazAndMoney.CostTonyUpgrade > 1000000000000000)
            {
                // Same three-significant-digit reduction as for damage; e.g. a cost of 1.234e15
                // uses i = 15, gives 123.4, rounds to 123 and becomes about 1.23e15.
                for (int i = 15; i < 350; i++)
                {
                    if (AlmazAndMoney.CostTonyUpgrade >= System.Math.Pow(10, i) && AlmazAndMoney.CostTonyUpgrade < System.Math.Pow(10, i + 1))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostTonyUpgrade / System.Math.Pow(10, i - 2);
                        string values = string.Format("{0:0}", ForBigCostUpgrade);

                        if (double.TryParse(values, out ForBigCostUpgrade))
                        {

                        }

                        ForBigCostUpgrade = ForBigCostUpgrade * System.Math.Pow(10, i - 2);
                        break;
                    }


                }
                CostTonyUpgradeText.text = string.Empty + ForBigCostUpgrade;
            }
        }
        else
        {
            CostTonyUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazTonyUpgrade;
        }
        // Shows the raw level count with no scaling.
        TonyLVLText.text = string.Empty + AlmazAndMoney.LVLTonyDamage;

         // Level 0 keeps both icons locked; from the first purchase on they show unlocked and the
         // lock overlay is destroyed.
         if (AlmazAndMoney.LVLTonyDamage == 0)
        {
            IconTonyUpgradeButton.sprite = LockedLVLUp;
            TonyIcon.sprite = LockIcon;
        }

        else
        {
            IconTonyUpgradeButton.sprite = UnlockedLVLUp;
            TonyIcon.sprite = UnlockIcon;
            Destroy(TonyLockedImage);
        }

        // Compares the balance of the currency the next purchase will take, chosen by the same
        // counter that sets AlmazCostActive.
        if (AlmazAndMoney.TonyLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazTonyUpgrade)
            {
                BuyTonyLockedImage.SetActive(false);
            }
            else
            {
                BuyTonyLockedImage.SetActive(true);
            }
        }
        else if (AlmazAndMoney.TonyLVLForAlmaz != 10)
        {

            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostTonyUpgrade)
            {
                BuyTonyLockedImage.SetActive(false);
            }
            else
            {
                BuyTonyLockedImage.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Buys one level if the current currency covers the cost, and does nothing otherwise.
    /// </summary>
    public void BuyUpgrade()
    {
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostTonyUpgrade)
            {
                // A coin purchase subtracts the cost and raises it about 1.2 times (100 becomes
                // about 120). It adds a level, adds one to BandCount on the first level, and
                // advances the counter toward the Almaz purchase at 10.
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostTonyUpgrade;
                AlmazAndMoney.CostTonyUpgrade *= 1.2f;

                AlmazAndMoney.LVLTonyDamage++;
                if (AlmazAndMoney.LVLTonyDamage == 1)
                {
                    AlmazAndMoney.BandCount++;
                }
                AlmazAndMoney.TonyLVLForAlmaz++;

                if (AlmazAndMoney.TonyLVLForAlmaz == 10)
                {
                    TonyCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazTonyUpgrade)
            {
                // Subtracts the Almaz cost and raises it by one. A reached level of 11 to 19 adds
                // one to TimerForOpenWagon; 20 or above also triples StartTonyDamage, e.g. 50
                // becomes 150. At 10 or below it adds neither.
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazTonyUpgrade;
                AlmazAndMoney.CostAlmazTonyUpgrade++;
                AlmazAndMoney.LVLTonyDamage++;

                if (AlmazAndMoney.LVLTonyDamage > 10 && AlmazAndMoney.LVLTonyDamage < 20)
                {
                    AlmazAndMoney.TimerForOpenWagon++;
                }
                else if (AlmazAndMoney.LVLTonyDamage >= 20)
                {
                    AlmazAndMoney.TimerForOpenWagon++;
                    AlmazAndMoney.StartTonyDamage *= 3;
                }
                // Resetting the counter to 1 means nine coin purchases follow before the next
                // Almaz one; the icon and flag switch back to coins at once.
                AlmazAndMoney.TonyLVLForAlmaz = 1;
                TonyCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        }
    }

}
