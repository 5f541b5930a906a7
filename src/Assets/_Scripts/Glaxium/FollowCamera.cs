/*
 * Moves the camera onto a target every frame and, with AutoZoom on, eases the orthographic size
 * toward a zoom derived from a distance. If Target is unset, Start falls back to the Player-tagged
 * object. Update snaps or interpolates to the target, then measures the distance either to the
 * mouse or from the camera's own updated position.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {

    /// <summary>
    /// Used as the camera's z so it stays in front of the 2D plane.
    /// </summary>
    private const float CAMERA_HEIGHT = -10f;

    public GameObject Target;

    public bool UseMouse = false;
    public bool Lerp = false;
    public bool AutoZoom = true;
    public float ZoomFactor = 0.1f;
    public float MaxZoom = 5f;
    public float MinZoom = 2f;
    public float CameraSpeed = 2f;


	// Use this for initialization
	void Start () {

        if (Target == null)
        {
            Target = GameObject.FindGameObjectWithTag("Player");
        }

	}

    // Update is called once per frame
    void Update()
    {

        if (Target != null)
        {

            Vector3 newCameraPosition;
            newCameraPosition = new Vector3(Target.transform.position.x, Target.transform.position.y, CAMERA_HEIGHT);

            if (Lerp)
            {
                this.gameObject.transform.position = Vector3.Slerp(this.gameObject.transform.position, newCameraPosition, Time.deltaTime * CameraSpeed);
            }
            else
            {
                this.gameObject.transform.position = newCameraPosition;
            }

            if (AutoZoom)
            {

                // Zoom depending on length of distance

                var distanceBetweenCameraAndTarget = Vector3.zero;

                if (UseMouse)
                {
                    var mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    mousePosition = new Vector3(mousePosition.x, mousePosition.y, CAMERA_HEIGHT);

                    distanceBetweenCameraAndTarget = newCameraPosition - mousePosition;
                }
                else
                {
                    // The camera has already moved this frame, so without Lerp this is zero and
                    // the zoom clamps to MinZoom.
                    distanceBetweenCameraAndTarget = newCameraPosition - this.gameObject.transform.position;
                }

                // Uses the squared length; for example, a distance of 5 gives 25 × 0.1 = 2.5,
                // inside the 2 to 5 range.
                var zoom = distanceBetweenCameraAndTarget.sqrMagnitude * ZoomFactor;

                if (zoom < MinZoom)
                    zoom = MinZoom;

                if (zoom > MaxZoom)
                    zoom = MaxZoom;

                // Moves only a Time.deltaTime fraction of the gap each frame, so the size changes
                // smoothly.
                Camera.main.orthographicSize = Mathf.Lerp(Camera.main.orthographicSize, zoom, Time.deltaTime);

            } else {
                // With AutoZoom off the size jumps to defaultZoom without easing.
                Camera.main.orthographicSize = defaultZoom;
            }

        }

    }

    public float defaultZoom = 5f;
}
