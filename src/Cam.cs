using UnityEngine;
using System.Collections;

/// <summary>
/// Camera on "Main Camera": follows its target from distance behind and height above. Its rotation
/// is set by its callers.
/// </summary>
public class Cam : MonoBehaviour {

	public Transform target;
	public float distance;
	public float height;

	void LateUpdate () {
		transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
	}
}
