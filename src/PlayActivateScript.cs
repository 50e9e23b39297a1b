using UnityEngine;

public class PlayActivateScript : MonoBehaviour {

    private bool Complete = false;

    // Use this for initialization
    void Start() {

    }



    /// <summary>
    /// The handler is empty, so a tap here does nothing.
    /// </summary>
    void OnMouseDown() {

    }


}
