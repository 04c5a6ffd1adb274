using UnityEngine;

/// <summary>
/// A creature's health. At zero or below the creature dies once: it is counted and leaves the scene.
/// </summary>
public class DamageManager : MonoBehaviour {
	public static int deadcounter;
	public int HP = 100;

	public void ApplyDamage(int damage,Vector3 force,float distance,int suffix)
	{
		if(HP <= 0)
			return;
		HP -= damage;
		if(HP <= 0)
		{
			deadcounter++;
			Destroy(gameObject);
		}
	}
}
