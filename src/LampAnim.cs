/*
 * Moves this object along a Slerp arc from its start position toward end_pos_rotation over about
 * one second, then destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LampAnim : MonoBehaviour {
	public Vector3 end_pos_rotation;

	void Awake () {
		StartCoroutine (MoveToEndPosition ());
	}
	
	IEnumerator MoveToEndPosition() {
		Vector3 StartPosition = transform.position;
		Vector3 finish_pos = end_pos_rotation;
		float MaxTimer = 1.0f;
		float curTimer = 0.0f;
		while (curTimer < MaxTimer)
		{
			transform.position =Vector3.Slerp( StartPosition, finish_pos,curTimer);   
			yield return new WaitForSeconds (0.01f);
			// Each step adds the frame time plus 0.005, so the loop ends once the sum reaches 1.
			curTimer+=  Time.deltaTime+0.005f;
		}
		Destroy (gameObject);
	}
}
