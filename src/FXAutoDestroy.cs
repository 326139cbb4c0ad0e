/*
 * Destroys its GameObject once the attached ParticleSystem stops being alive, checking every
 * frame.
 */
using UnityEngine;

public class FXAutoDestroy : MonoBehaviour {

    ParticleSystem ps;

    private void Awake()
    {
        ps = GetComponent<ParticleSystem>();
    }

    void Update () {
		if(!ps.IsAlive())
        {
            Destroy(this.gameObject);
        }
	}
}
