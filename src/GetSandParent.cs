/*
 * Moves this object under the scene object named SandParent at Start.
 */
using UnityEngine;

public class GetSandParent : MonoBehaviour {

    GameObject Parent;
    // Use this for initialization
    void Start () {
        Parent = GameObject.Find("SandParent");
        transform.SetParent(Parent.transform);
	}
}
