using System.Collections;
using UnityEngine;

/// <summary>
/// Turns its own transform a quarter turn about z over a few frames; isRotateFlag stays true until
/// the turn ends.
/// </summary>
public class ActionController : MonoBehaviour {
	public bool isRotateFlag;

	public void ActiveRotate() {
		StartCoroutine (Rotate ());
	}

	IEnumerator Rotate() {
		isRotateFlag = true;
		float z = transform.rotation.eulerAngles.z;
		for (int i = 1; i <= 10; i++) {
			transform.rotation = Quaternion.Euler (0, 0, z + 9 * i);
			yield return null;
		}
		isRotateFlag = false;
	}
}
