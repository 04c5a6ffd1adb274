using UnityEngine;
namespace gamecontroller{
/// <summary>
/// A creature's attack. While enabled it goes toward the player and, within reach, hurts it at an interval.
/// </summary>
public class Animal_attack : MonoBehaviour {
	/// <summary>
	/// Set by a hit, which drops the clear queued for an earlier one; Gameplay draws the blood and clears it a second later.
	/// </summary>
	public static bool isDrawBloodTexture;
	public Transform player;
	public float speed=3,reach=2,damage=100,interval=1;
	float nextHit;

	void Update () {
		if(Vector3.Distance(transform.position,player.position)>reach)
			transform.position=Vector3.MoveTowards(transform.position,player.position,speed*Time.deltaTime);
		else if(Time.time>=nextHit)
		{
			nextHit=Time.time+interval;
			Gameplay.player_Health-=damage;
			Gameplay.gameplay.CancelInvoke("DisableTexture");
			isDrawBloodTexture=true;
		}
	}
}
}
