using UnityEngine;

public class LookAtTargetController : MonoBehaviour {

	public Transform Target;

	/// <summary>
	/// Turns about the vertical axis only, to face Target.
	/// </summary>
	void Update () {

		if (Target == null) {
			return;
		}
		transform.LookAt (new Vector3 (Target.position.x, transform.position.y, Target.position.z));
	}
}
