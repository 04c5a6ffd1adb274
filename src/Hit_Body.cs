using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	public DamageManager damageManage;
	public int Suffix = 0;
	/// <summary>
	/// The hit counter is kept per collider component, not per creature.
	/// </summary>
	private int count;
	
	/// <summary>
	/// 1 if you don't want to change the damage
	/// </summary>
	public float DamageMult = 1;
	
	// Use this for initialization
	void Start () {
		count = 0;
		// If no DamageManager is found on the root, hits still play audio but deal no damage.
		if(damageManage == null)
		{
			
			damageManage = RootObject.GetComponent<DamageManager>();
	
		}
	}
	
	/// <summary>
	/// Called when hited
	/// </summary>
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		float dis = Vector3.Distance(bullet.pointShoot,hit.point); 
		
		// Monsters take damage only on the fifth hit to this collider. Hits 1 to 4 and 6 onward
		// deal none.
		if(hit.transform.tag == "Monsters")
		{
			count++;
			if(hit.transform.tag == "Monsters" && count == 5 && damageManage)
			{
				// The cast truncates the damage, so Damage 25 with DamageMult 0.5 gives 12.
				int dam = (int)(bullet.Damage * DamageMult);
				damageManage.ApplyDamage(dam,bullet.transform.forward * bullet.HitForce,dis,Suffix);
			}
		}
		else if(damageManage)
		{
			int dam = (int)(bullet.Damage * DamageMult);
				damageManage.ApplyDamage(dam,bullet.transform.forward * bullet.HitForce,dis,Suffix);
		}

		//call the base OnHit to add the audioclip
		base.OnHit(hit,bullet);
	}
}
