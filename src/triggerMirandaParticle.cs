using UnityEngine;

public class triggerMirandaParticle : MonoBehaviour {

    public ParticleSystem particle;
	// Use this for initialization
	void Start () {

        // Stopped at start so the particles only appear once something collides with this object.
        particle.Stop();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision) {
        particle.Play();
    }
}
