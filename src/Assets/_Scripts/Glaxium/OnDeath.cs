/*
 * Handles the Death message, which SendMessage reaches even though the method is private. It
 * spawns an optional effect at the object's position and rotation, plays one random clip when
 * sound effects are enabled, and throws out each debris prefab. Finally it destroys the object.
 */
using UnityEngine;

public class OnDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject SpawnOnDeath;
    public AudioClip[] Audio;
    public GameObject[] Debries;

    private void Death()
    {
        if (SpawnOnDeath != null)
        {
            GameObject.Instantiate(SpawnOnDeath, this.gameObject.transform.position, this.gameObject.transform.rotation);
        }

        // PlanetController.CurrentController is read here only when Audio has at least one clip.
        if ((Audio != null) && Audio.Length > 0 && PlanetController.CurrentController.PlaySoundEffects)
        {
            int audioIndex = Random.Range(0, Audio.Length) % Audio.Length;
            AudioSource.PlayClipAtPoint(Audio[audioIndex], this.gameObject.transform.position);
        }

        // Debries
        if (Debries != null)
        {
            foreach (var debris in Debries)
            {
                Vector3 position = this.gameObject.transform.position;
                // Random.value lies between 0 and 1 and is used as degrees, so debris turns by at
                // most one degree.
                Quaternion rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, Random.value));
                // Integer Random.Range(0, 2) gives 0 or 1, so the direction is (0,0), (1,0), (0,1)
                // or (1,1), and the spin below is 0, 1 or 2.
                Vector2 direction = new Vector2(Random.Range(0,2), Random.Range(0,2));
                GameObject newDebrie = GameObject.Instantiate(debris, position, rotation) as GameObject;
                newDebrie.rigidbody2D.velocity = direction;
                newDebrie.rigidbody2D.angularVelocity = Random.Range(0, 3);
            }
        }

        GameObject.Destroy(this.gameObject);
    }
}
