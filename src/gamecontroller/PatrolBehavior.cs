using UnityEngine;
namespace gamecontroller{
/// <summary>
/// A creature's patrol. While enabled it walks to each of its waypoints in turn.
/// </summary>
public class PatrolBehavior : MonoBehaviour {
	public Transform[] waypoints;
	public float speed=1;
	int next;

	void Update () {
		transform.position=Vector3.MoveTowards(transform.position,waypoints[next].position,speed*Time.deltaTime);
		if(transform.position.Equals(waypoints[next].position))
			next=(next+1)%waypoints.Length;
	}
}
}
