/*
 * A falling item that rewards or punishes taps. With ActiveItem set, a tap adds 10 ×
 * ClassicWaveMultiplier to the score, and missing it past -4.2 costs the penalty; without it, a
 * tap costs the penalty. A score at or below 0 is clamped to 0 and LevelController.Reset is
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyWhenClick : MonoBehaviour 
{

public AudioClip SoundDestroy;
private AudioSource OtherSource;
public GameObject ExplosionEffect;
public GameObject Hit;
private LevelController LC;
private ClassicMenu GM;
public float speed;
public bool ActiveItem;
private bool locked;
private Transform myTransform;

void Start () 
{
myTransform=transform;
OtherSource = GameObject.Find("ForAllSounds").GetComponent<AudioSource>();
LC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelController>();
GM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ClassicMenu>();
speed=LC.SpeedLevelItem;
}

void OnMouseDown()
{
if (!GM.Pause)
{
if (ActiveItem) 
{
OtherSource.clip = SoundDestroy;
OtherSource.Play();
Instantiate (ExplosionEffect, transform.position, transform.rotation);
Instantiate (Hit, transform.position, transform.rotation);
Destroy (gameObject);
LC.Score+=(10*AlmazAndMoney.ClassicWaveMultiplier);
} 
else 
{
LC.Score-=LC.Penalty;
Handheld.Vibrate ();
Destroy(gameObject);
if(LC.Score<=0)
{
LC.Score=0;
LC.Reset();
}
}		
}
} 

void Update()
{
myTransform.Translate(Vector3.down*speed* Time.deltaTime);
if (!ActiveItem)
{
if(transform.position.y<-8)
{
StartCoroutine ("DestroyInTime");
}
}
if(LC.DestroyAll)
{
Destroy(gameObject);
}
if(ActiveItem)
{
// locked makes the miss penalty apply once, as the item keeps falling and this check runs each
// frame.
if(transform.position.y<-4.2&&!locked)
{
locked=true;
LC.Score-=LC.Penalty;
Handheld.Vibrate ();
if(LC.Score<=0)
{
LC.Score=0;
LC.Reset();
}
}
}
}

IEnumerator DestroyInTime()
{
yield return new WaitForSeconds(1f);
Destroy (gameObject);
}
}
