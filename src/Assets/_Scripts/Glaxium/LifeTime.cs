using UnityEngine;

public class LifeTime : MonoBehaviour {

    public float LifeInSeconds = 1.0f;
    public string MessageToSend = "Death";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
        LifeInSeconds -= Time.deltaTime;

        if (LifeInSeconds <= 0)
            gameObject.SendMessage(MessageToSend);

	}

}
