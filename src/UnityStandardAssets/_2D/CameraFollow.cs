/*
 * Moves the camera toward the object tagged Hero on every frame. It moves only on the axes where
 * the offset exceeds a margin, then clamps the position to a min/max box.
 */
using UnityEngine;


namespace UnityStandardAssets._2D
{
    public class CameraFollow : MonoBehaviour
    {
        public Vector2 maxXAndY;
        public Vector2 minXAndY;

        private Transform m_Player;

        public float xMargin = 1f;
        public float yMargin = 1f;
        public float xSmooth = 8f;
        public float ySmooth = 8f;

        private void Start ()
        {
            // The lookup happens once, so the Hero object must exist when Start runs.
            m_Player = GameObject.FindGameObjectWithTag ("Hero").transform;
        }

        
        bool CheckXMargin()
        {
            return Mathf.Abs(transform.position.x - m_Player.position.x) > xMargin;
        }
        
        bool CheckYMargin()
        {
            return Mathf.Abs(transform.position.y - m_Player.position.y) > yMargin;
        }
        
        void Update()
        {
            TrackPlayer();
        }

        void TrackPlayer () {
           

            float targetX = transform.position.x;
            float targetY = transform.position.y;
            // Mathf.Lerp uses t = xSmooth*deltaTime. At 8 and 60 fps, t ≈ 0.133, so about 13% of
            // the gap closes each frame. Lerp clamps t above 1, which snaps the camera to the
            // player.
            if(CheckXMargin())
                targetX = Mathf.Lerp(transform.position.x, m_Player.position.x, xSmooth*Time.deltaTime);

            if(CheckYMargin())
                targetY = Mathf.Lerp(transform.position.y, m_Player.position.y, ySmooth*Time.deltaTime);

            // Clamping runs even inside the margin, so a camera outside the box snaps back. Z is
            // kept.
            targetX = Mathf.Clamp (targetX, minXAndY.x, maxXAndY.x);
            targetY = Mathf.Clamp (targetY, minXAndY.y, maxXAndY.y);
            transform.position = new Vector3(targetX, targetY, transform.position.z);
        }
    }
}
