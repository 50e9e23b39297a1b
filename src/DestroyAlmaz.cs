/*
 * A falling collectible: a tap while not paused plays a sound, spawns effects and adds
 * AlmazMultiplier to AlmazCount; otherwise it is destroyed after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyAlmaz : MonoBehaviour 
{

public AudioClip SoundDestroy;
private AudioSource OtherSource;
public GameObject Hit;
public GameObject PlusOne;
private LevelController LC;
private ClassicMenu GM;
public float speed;
private Transform myTransform;

void Start () 
{
myTransform=transform;
OtherSource = GameObject.Find("ForAllSounds").GetComponent<AudioSource>();
LC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelController>();
GM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ClassicMenu>();
// Speed is copied once, so later changes to SpeedLevelItem leave falling items unchanged.
speed=LC.SpeedLevelItem;
}

void OnMouseDown()
{
if (!GM.Pause)
{
OtherSource.clip = SoundDestroy;
OtherSource.Play();
Instantiate (Hit, transform.position, transform.rotation);
// One PlusOne per unit of reward: with multiplier 3, i runs 1 to 3, giving three popups and
// AlmazCount +3.
for(int i=1;i<AlmazAndMoney.AlmazMultiplier+1;i++)
{
Instantiate (PlusOne, transform.position, transform.rotation);
}
Destroy(gameObject);

AlmazAndMoney.AlmazCount += AlmazAndMoney.AlmazMultiplier;

}
} 


void Update()
{
myTransform.Translate(Vector3.down*speed* Time.deltaTime);
StartCoroutine ("DestroyInTime");
}


IEnumerator DestroyInTime()
{
yield return new WaitForSeconds(5f);
Destroy(gameObject);
}

}
