using UnityEngine;

/// <summary>
/// Base of the parts a bullet can hit. RootObject is the creature's topmost object when not set.
/// </summary>
public class AS_BulletHiter : MonoBehaviour {
	public GameObject RootObject;
	public AudioClip Sound;

	void Awake () {
		if(RootObject == null)
			RootObject = transform.root.gameObject;
	}

	/// <summary>
	/// Called when hited; adds the audioclip at the hit point
	/// </summary>
	public virtual void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		AddAudio(hit.point);
	}

	public void AddAudio(Vector3 point)
	{
		AudioSource.PlayClipAtPoint(Sound,point);
	}
}
