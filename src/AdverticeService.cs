/*
 * Shows a rewarded video ad on request and pays a random prize when it finishes. Start initializes
 * Appodeal with ad type 2, registers this object as the video listener, caches the prize UI and
 * hides it. Update shows the video button only while an ad of that type is loaded and the lock set
 * by ShowVideo is off. When the SDK calls onVideoFinished, one of two coroutines waits two
 * seconds, opens the prize panel and adds either 20 gems or MoneyToWagon times 600 coins to the
 * static AlmazAndMoney counters.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class AdverticeService : MonoBehaviour, IVideoAdListener
{
    public GameObject VIDEOBUTTON;
    public GameObject VideoPanel;
    public GameObject NagradaVideo;
    /// <summary>
    /// While true, Update keeps the video button hidden even if an ad is loaded.
    /// </summary>
    public bool locked;
    public Sprite AlmazIconNagrada;
    public Sprite CoinIconNagrada;
    Image NagradaImage;
    Text NagradaText;
    /// <summary>
    /// Scratch value holding the coin prize after scaling and rounding for display.
    /// </summary>
    double ForBigMoney;
    void Start()
    {
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, 2);
        Appodeal.setVideoCallbacks(this);
        // GameObject.Find returns only active objects, so each object is looked up before it is
        // hidden.
        NagradaText = GameObject.Find("NagradaText").GetComponent<Text>();
        NagradaImage = GameObject.Find("NagradaIcon").GetComponent<Image>();
        NagradaVideo = GameObject.Find("NagradaVideo");
        NagradaVideo.SetActive(false);
        VIDEOBUTTON = GameObject.Find("VIDEOADS");
        VIDEOBUTTON.SetActive(false);
        VideoPanel = GameObject.Find("VideoPanel");
        VideoPanel.SetActive(false);
    }
    void Update()
    {
        // Runs every frame, so the button appears as soon as an ad finishes loading and the lock
        // is off.
        if (Appodeal.isLoaded(2) && locked == false)
        {
            VIDEOBUTTON.SetActive(true);
        }
        else
        {
            VIDEOBUTTON.SetActive(false);
        }
    }
    public void OpenPanel()
    {
        VideoPanel.SetActive(true);
    }
    public void ClosePanel()
    {
        VideoPanel.SetActive(false);
    }
    public void CloseNagrada()
    {
        NagradaVideo.SetActive(false);
    }
    public void ShowVideo()
    {
        Appodeal.show(2);
        VideoPanel.SetActive(false);
        // Started by name, so renaming the coroutine breaks this call without a compile error.
        StartCoroutine("WaitToVisibleButtonAds");
    }
    IEnumerator RewAlmaz()
    {
        // The prize panel opens and the gems are added two seconds after onVideoFinished starts
        // this coroutine.
        yield return new WaitForSeconds(2f);
        NagradaVideo.SetActive(true);
        NagradaImage.sprite = AlmazIconNagrada;
        NagradaText.text = "20";
        AlmazAndMoney.AlmazCount += 20;
    }
    IEnumerator RewMoney()
    {
        yield return new WaitForSeconds(2f);
        NagradaVideo.SetActive(true);
        NagradaImage.sprite = CoinIconNagrada;
        // Prizes under 1000 are shown unscaled.
        if (AlmazAndMoney.MoneyToWagon * 600d < 1000d)
        {
            NagradaText.text = "" + AlmazAndMoney.MoneyToWagon * 600d;
        }
        if (AlmazAndMoney.MoneyToWagon * 600d > 1000 && AlmazAndMoney.MoneyToWagon * 600d < 1000000)
        {
            // For example, MoneyToWagon 5 gives 3000, divided by 1000 gives 3, formatted as "3.00"
            // and parsed back to 3, shown as "3K".
            ForBigMoney = AlmazAndMoney.MoneyToWagon * 600 / 1000f;
            string moneyFormatted = $"{ForBigMoney:0.00}";
            double.TryParse(moneyFormatted, out ForBigMoney);
            NagradaText.text = "" + ForBigMoney + "K";
        }
        else if (AlmazAndMoney.MoneyToWagon * 600d > 1000000 && AlmazAndMoney.MoneyToWagon * 600 < 1000000000)
        {
            ForBigMoney = AlmazAndMoney.MoneyToWagon * 600 / 1000000;
            string moneyFormatted = $"{ForBigMoney:0.00}";
            double.TryParse(moneyFormatted, out ForBigMoney);
            NagradaText.text = "" + ForBigMoney + "M";
        }
        else if (AlmazAndMoney.MoneyToWagon * 600d > 1000000000 && AlmazAndMoney.MoneyToWagon * 600 < 1000000000000)
        {
            ForBigMoney = AlmazAndMoney.MoneyToWagon * 600 / 1000000000;
            string moneyFormatted = $"{ForBigMoney:0.00}";
            double.TryParse(moneyFormatted, out ForBigMoney);
            NagradaText.text = "" + ForBigMoney + "B";
        }
        else if (AlmazAndMoney.MoneyToWagon * 600d > 1000000000000 && AlmazAndMoney.MoneyToWagon * 600 < 1000000000000000)
        {
            ForBigMoney = AlmazAndMoney.MoneyToWagon * 600 / 1000000000000;
            string moneyFormatted = $"{ForBigMoney:0.00}";
            double.TryParse(moneyFormatted, out ForBigMoney);
            NagradaText.text = "" + ForBigMoney + "T";
        }
        else if (AlmazAndMoney.MoneyToWagon * 600 > 1000000000000000)
        {
            // Finds the power of ten just below the prize and keeps three significant digits:
            // 4.567e16 gives i 16, divided by 1e14 is 456.7, rounds to 457, times 1e14 is 4.57e16.
            for (int i = 15; i < 350; i++) { if (AlmazAndMoney.MoneyToWagon * 600 >= System.Math.Pow(10, i) && AlmazAndMoney.MoneyToWagon * 600 < System.Math.Pow(10, i + 1)) { ForBigMoney = AlmazAndMoney.MoneyToWagon * 600 / System.Math.Pow(10, i - 2); string moneyFormatted = $"{ForBigMoney:0}"; double.TryParse(moneyFormatted, out ForBigMoney); ForBigMoney *= System.Math.Pow(10, i - 2); break; } }
            NagradaText.text = "" + ForBigMoney;
        }
        // The full unrounded amount is added, whichever text was shown.
        AlmazAndMoney.MoneyCount += AlmazAndMoney.MoneyToWagon * 600d;
    }
    public IEnumerator WaitToVisibleButtonAds()
    {
        locked = true;
        // After a video is shown, the button stays hidden for 240 seconds.
        yield return new WaitForSeconds(240f);
        locked = false;
    }
    public void onVideoLoaded()
    {
        print("Video loaded");
    }

    public void onVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onVideoShown()
    {
        print("Video shown");
    }

    public void onVideoClosed()
    {
       
    }

    public void onVideoFinished()
    {
        // Random.Range with int arguments excludes the upper bound, so each prize has a one-in-two
        // chance.
        int Nagrada = Random.Range(0, 2);
        if (Nagrada == 0)
        {
            StartCoroutine("RewAlmaz");
        }
        if (Nagrada == 1)
        {
            StartCoroutine("RewMoney");
        }
    }

    public void onVideoClicked()
    {
        print("Video clicked");
    }
}
