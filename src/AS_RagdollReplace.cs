using UnityEngine;

public class AS_RagdollReplace : MonoBehaviour {

	/// <summary>
	/// Where to look when killed, it will use the main parent, if not specified
	/// </summary>
	public GameObject LootAtObject;
	// Use this for initialization
	void Start () {
		// Falls back to the topmost parent object when none is assigned.
		if(LootAtObject == null)
			LootAtObject = transform.root.gameObject;
	}
}
