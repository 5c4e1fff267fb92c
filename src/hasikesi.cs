/*
 * Destroys its own GameObject once the attached ParticleSystem stops playing.
 */
using UnityEngine;

public class hasikesi : MonoBehaviour {

	private ParticleSystem particle;
	
	void Start() {
		particle = GetComponent<ParticleSystem>();
	}
	
	void Update() {
		if (!particle.isPlaying)
			Destroy(gameObject);
	}
}
