/*
 * Counts openings of the lose menu in a static counter on AlmazAndMoney and shows an Appodeal ad
 * of type 1 on every third opening, if one is loaded.
 */
using UnityEngine;

using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;
public class ClassicBanner : MonoBehaviour
{
    LoseMenu LM;
    bool Block;
    // Start is called before the first frame update
    void Start()
    {
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, 1);
        LM = gameObject.GetComponent<LoseMenu>();
    }
    // Update is called once per frame
    void Update()
    {
        if (LM.isMenuOpen == true && Block == false)
        {
            // Block stops the same open menu from being counted on every frame.
            Block = true;
            AlmazAndMoney.CounterForBanner++;
            if (AlmazAndMoney.CounterForBanner == 3)
            {
              if(Appodeal.isLoaded(1))
                {
                    Appodeal.show(1);
                }
              // Resets on the third count even when no ad was loaded, so that opening is skipped.
              AlmazAndMoney.CounterForBanner = 0;
            }
        }
    }
}
