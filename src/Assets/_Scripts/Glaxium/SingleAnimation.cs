/*
 * Plays the Animations sprites once, advancing one frame each AnimationsInMiliseconds, and sends
 * Death once the last frame's time has passed.
 */
using UnityEngine;

public class SingleAnimation : MonoBehaviour {

    private float currentTime = 0.0f;

    public Sprite[] Animations;
    public float AnimationsInMiliseconds = 150.0f;

    private SpriteRenderer r;
    private int currentFrame = 0;

	// Use this for initialization
	void Start () {

        r = renderer as SpriteRenderer;

	}
	
	// Update is called once per frame
	void Update () {

        // Converts seconds to milliseconds to compare with AnimationsInMiliseconds.
        currentTime += Time.deltaTime * 1000;

        if (currentTime > AnimationsInMiliseconds)
        {

            // The first tick advances from frame 0 to frame 1, so this script never assigns sprite
            // 0.
            if (currentFrame == Animations.Length - 1)
            {
                // Animation end
                gameObject.SendMessage("Death");
            }
            else
            {
                currentFrame++;
            }

            // The reset drops any overshoot past the interval, so slow frames make the animation
            // run longer.
            currentTime = 0;
            r.sprite = Animations[currentFrame];

        }

	}

}
