/*
 * Keeps PatrolBehavior on and Animal_attack off until FPSInputController.attack is set; patrolling
 * then stops at once, and two seconds later Delay sets bhago, so Update enables Animal_attack.
 */
using UnityEngine;
namespace gamecontroller{
	public class Activewith_patrol : MonoBehaviour {
		public Transform animal;
		public bool bhago,anim_palyed=true;
		public Animal_attack animal_attack;
		public PatrolBehavior patrolling;
		void Start () {
			animal_attack.enabled=false;
			patrolling.enabled=true;
	
		}
	
		void Update () {
			if(FPSInputController.attack)
				awake();
			if(bhago)
			{
				
				animal_attack.enabled=true;
			}
		}
		void awake()
		{
			if(anim_palyed)
			{
				patrolling.enabled=false;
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
