/*
 * Freezes this object's Animator while ClassicMenu.Pause is true, resumes it when false, and
 * destroys the object once LevelController.DestroyAll is set.
 */
using UnityEngine;

public class ItemsParametrs : MonoBehaviour 
{
private LevelController LC;
public int ID;
private Animator anim;
private ClassicMenu GM;

void Start () 
{
LC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<LevelController>();
GM = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ClassicMenu>();
anim=GetComponent<Animator>();
}

void Update()
{
	if(LC.DestroyAll)
	{
	Destroy(gameObject);
	}
	
	if(GM.Pause)
	{
	anim.enabled=false;
	}
	
	if(!GM.Pause)
	{
	anim.enabled=true;
	}
}
}
