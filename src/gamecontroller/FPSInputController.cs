using UnityEngine;
namespace gamecontroller{
/// <summary>
/// The player's input. While enabled, the fire button shoots a copy of Bullet the way the player faces.
/// </summary>
public class FPSInputController : MonoBehaviour {
	/// <summary>
	/// True once the player has fired in this level; the creatures wake on it.
	/// </summary>
	public static bool attack;
	public GameObject Bullet;

	void Start () {
		attack=false;
	}

	void Update () {
		if(Input.GetButtonDown("Fire1"))
		{
			attack=true;
			GameObject shot=(GameObject)Instantiate(Bullet);
			shot.transform.position=transform.position;
			shot.transform.forward=transform.forward;
		}
	}
}
}
