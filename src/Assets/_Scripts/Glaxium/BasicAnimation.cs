using UnityEngine;

public class BasicAnimation : MonoBehaviour {

    SpriteRenderer sr;
    public Sprite[] Frames;
    public float AnimationsPerSecond = 2.0f;

	// Use this for initialization
	void Start () {

        sr = renderer as SpriteRenderer;

	}
	
    // Update is called once per frame
    void Update()
    {

        float newFrame = (((Time.timeSinceLevelLoad * AnimationsPerSecond))) % Frames.Length;

        // Update Frame
        sr.sprite = Frames[(int)newFrame];
    }

}
