// Stand-in for the Lean Touch asset's LeanFinger: one finger on the screen, from where it went down to where it is.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public int Index;
        public Vector2 StartScreenPosition;
        public Vector2 LastScreenPosition;
        public Vector2 ScreenPosition;

        /// <summary>How far it moved since last frame, in pixels.</summary>
        public Vector2 DeltaScreenPosition => ScreenPosition - LastScreenPosition;

        /// <summary>The screen position at distance in front of the camera (Camera.main when none is given).</summary>
        public Vector3 GetWorldPosition(float distance, Camera camera = null) => Project(ScreenPosition, distance, camera);

        public Vector3 GetStartWorldPosition(float distance, Camera camera = null) => Project(StartScreenPosition, distance, camera);

        public Ray GetRay(Camera camera = null) => (camera ?? Camera.main).ScreenPointToRay(ScreenPosition);

        private static Vector3 Project(Vector2 screen, float distance, Camera camera)
        {
            if (camera == null) camera = Camera.main;
            return camera != null ? camera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, distance)) : default(Vector3);
        }
    }
}
