/*
 * Each frame, spawns a half-second splash at any legacy particle whose energy exceeds the
 * emitter's maxEnergy. It then zeroes that particle's energy and writes the edited array back to
 * the emitter.
 */
using System;
using UnityEngine;

[Serializable]
public class SplashScript_Legacy : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		Particle[] particles = GetComponent<ParticleEmitter>().particles;
		for (int i = 0; i < GetComponent<ParticleEmitter>().particleCount; i++)
		{
			if (particles[i].energy > GetComponent<ParticleEmitter>().maxEnergy)
			{
				Transform instance = Instantiate(splash, particles[i].position, Quaternion.identity);
				particles[i].energy = 0;
				Destroy(instance.gameObject, 0.5f);
			}
		}
		GetComponent<ParticleEmitter>().particles = particles;
	}

	public Transform splash;
}
