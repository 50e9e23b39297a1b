/*
 * Moves this object under the scene object named MetalRoadParent at Start.
 */
using UnityEngine;

public class GetMetalRoadParent : MonoBehaviour {

    GameObject Parent;

	// Use this for initialization
	void Start () {
        Parent = GameObject.Find("MetalRoadParent");
        transform.SetParent(Parent.transform);
    }

}
