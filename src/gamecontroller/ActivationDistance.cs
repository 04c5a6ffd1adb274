/*
 * Plays an idle clip until FPSInputController.attack is set, then plays an alarm clip once and,
 * two seconds later, stops idle and enables Animal_attack; anim_palyed is cleared then, so the
 * alarm stops starting again.
 */
using UnityEngine;
namespace gamecontroller{
public class ActivationDistance : MonoBehaviour {
	public Transform animal;
	public AnimationClip idle,alarm_anim;
	public bool bhago,anim_palyed=true;
	public Animal_attack animal_attack;

	void Start () {
		animal_attack.enabled=false;
		animal.animation[idle.name].wrapMode=WrapMode.Once;
		animation.Play(idle.name);

	}
	
	void Update () {
		if(FPSInputController.attack)
		awake();
		if(bhago)
		{
			animal.animation.Stop(idle.name);
			animal_attack.enabled=true;
		}
	}
	void awake()
	{
		if(anim_palyed)
		{
			animal.animation[alarm_anim.name].wrapMode=WrapMode.Once;
			animation.Play(alarm_anim.name);
			Invoke("Delay",2);
		}
	}
	void Delay()
	{
		bhago=true;
		anim_palyed=false;
	}
}
}
