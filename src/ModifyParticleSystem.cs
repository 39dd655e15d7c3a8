/*
 * Each frame, after all Updates, writes chosen settings onto a list of particle systems: start
 * color, a start delay that grows with each system's index, duration and start lifetime. Start
 * fills the list with every ParticleSystem under this object, inactive ones included, when none
 * were assigned. It runs in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
class ModifyParticleSystem : MonoBehaviour {

    public ParticleSystem[] ParticleSystems;
    public bool SetColor;
    public bool SetDelay;
    public float SetBaseDelayTime;
    public float SetAddDelayTime;
    public bool SetDuration;
    public float SetBaseDuration;
    public float SetAddDuration;
    public bool SetTimeLife;
    public float SetBaseTimeLife;
    public float SetAddTimeLife;
    public Color Color = Color.white;

	void Start () {

        if (ParticleSystems == null || ParticleSystems.Length == 0)
        {
            ParticleSystems = GetComponentsInChildren<ParticleSystem>(true);
        }
    }

	void LateUpdate () {
        // The list is set up in Start, so an empty list here means the loop does nothing.
        for (int i = 0; i < ParticleSystems.Length; i++)
        {
            ParticleSystem ps = ParticleSystems[i];
            // The Unity null check skips entries whose system has been destroyed.
            if (ps)
            {
                // ColorAlpha
                if(SetColor)
                {
                    ps.startColor = Color;
                }

                // Delay
                if (SetDelay)
                {
                    // The delay depends on the index: with base 0.5 and add 1, system 2 gets 0.5 *
                    // (2 + 1) = 1.5 seconds, so later systems start later.
                    ps.startDelay = SetBaseDelayTime * (float)(i + SetAddDelayTime);
                }

                // Duration
                if (SetDuration && !ps.isPlaying)
                {
                    // Unlike delay, duration and lifetime are the same for every system.
                    // Duration can only be changed while the system is not playing.
                    ps.duration = SetBaseDuration + SetAddDuration;
                }

                // LifeTime
                if (SetTimeLife)
                {
                    ps.startLifetime = SetBaseTimeLife + SetAddTimeLife;
                }
            }
        }
    }
}
