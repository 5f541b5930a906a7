/*
 * Adds an AudioSource and loops one randomly chosen clip at half volume, unless a PlanetController
 * exists and has PlayMusic turned off.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

    public AudioClip[] Clips;

	// Use this for initialization
	void Start () {

        if (Clips != null)
        {

            if (PlanetController.CurrentController == null || PlanetController.CurrentController.PlayMusic)
            {// Have it be random

                // Integer Random.Range already returns 0 to Length − 1, so the modulo leaves the
                // index unchanged.
                int clipIndex = Random.Range(0, Clips.Length) % Clips.Length;
                AudioClip clip = Clips[clipIndex];

                AudioSource source = gameObject.AddComponent<AudioSource>();

                source.clip = clip;
                source.loop = true;
                source.priority = 8;
                source.volume = 0.5f;
                source.Play();

            }

        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
