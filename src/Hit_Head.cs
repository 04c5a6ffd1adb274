using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {
	
	/// <summary>
	/// If this is null, head hits deal no damage.
	/// </summary>
	public DamageManager damageManage;
	public int Suffix = 2;
	
	/// <summary>
	/// 1 if you don't want to change the damage
	/// </summary>
	public float DamageMult = 3;
	
	// Use this for initialization
	void Start () {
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
		
		// There is no tag check, so every head hit deals damage, including on Monsters.
		if(damageManage)
		{
			
			int dam = (int)(bullet.Damage * DamageMult);
			damageManage.ApplyDamage(dam,bullet.transform.forward * bullet.HitForce,dis,Suffix);

		}

		//call the base OnHit to add the audioclip
		base.OnHit(hit,bullet);
	}
}
