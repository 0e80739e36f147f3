/*
 * Moves an orthographic camera toward a target Transform while keeping the whole view inside a
 * BoxCollider2D. Each frame an axis eases toward the target only when the gap on that axis exceeds
 * Margin. The position is then clamped so the view edges stay within limits captured in Start.
 */
using UnityEngine;

public class CameraWithBounds : MonoBehaviour
{
    public Transform Player;
    public Vector2 Margin;
    public Vector2 Smoothing;
    public BoxCollider2D Bounds;

    public bool IsFollowing { get; set; }

    private Vector3 _min;
    private Vector3 _max;

    // Use this for initialization
    void Start()
    {
        if (Player)
        {
            IsFollowing = true;
        }

        // The limits are read only here, so moving or resizing the collider later does not change
        // them.
        _min = Bounds.bounds.min;
        _max = Bounds.bounds.max;
    }

    // Update is called once per frame
    void Update()
    {
		float x = transform.position.x;
		float y = transform.position.y;
		
        if(IsFollowing)
        {
            if (Mathf.Abs(x - Player.position.x) > Margin.x)
            {
                x = Mathf.Lerp(x, Player.position.x, Smoothing.x * Time.deltaTime);
            }

            if (Mathf.Abs(y - Player.position.y) > Margin.y)
            {
                y = Mathf.Lerp(y, Player.position.y, Smoothing.y * Time.deltaTime);
            }
        }
        

        // Half the view width is orthographicSize times the aspect ratio. For size 5 at 1920x1080
        // that is about 8.89, so x stays between min.x+8.89 and max.x-8.89.
        var cameraHalfWidth = GetComponent<Camera>().orthographicSize * ((float)Screen.width / Screen.height);

        x = Mathf.Clamp(x, _min.x + cameraHalfWidth, _max.x - cameraHalfWidth);
        y = Mathf.Clamp(y, _min.y + GetComponent<Camera>().orthographicSize, _max.y - GetComponent<Camera>().orthographicSize);

        transform.position = new Vector3(x, y, transform.position.z);
    }
}
