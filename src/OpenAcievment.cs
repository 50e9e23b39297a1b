/*
 * On click, opens the platform achievements screen, only when the local user is signed in.
 */
using UnityEngine;

public class OpenAcievment : MonoBehaviour {
    void OnMouseDown() {
        if ( Social.localUser.authenticated  )
        {
            Social.ShowAchievementsUI();  // ACHIEVEMENTS 
        }
    }


}
