using UnityEngine;

/// <summary>
/// The shot: from where it is fired it hits the nearest collider along its forward, then removes itself.
/// </summary>
public class AS_Bullet : MonoBehaviour {
	public int Damage = 25;
	public float HitForce = 100;
	[HideInInspector]
	public Vector3 pointShoot;

	void Start () {
		pointShoot = transform.position;
		RaycastHit hit;
		if(Physics.Raycast(pointShoot,transform.forward,out hit))
		{
			AS_BulletHiter hiter = hit.transform.GetComponent<AS_BulletHiter>();
			if(hiter)
				hiter.OnHit(hit,this);
		}
		Destroy(gameObject);
	}
}
