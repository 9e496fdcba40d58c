// Stand-in for the Lean Touch asset's LeanDragTrail: one LineRenderer (a child object) for each finger that is down.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean.Touch
{
    public abstract class LeanDragTrail : MonoBehaviour
    {
        /// <summary>How far in front of the camera the line is drawn.</summary>
        public float Distance = 1.0f;

        private readonly Dictionary<LeanFinger, LineRenderer> lines = new Dictionary<LeanFinger, LineRenderer>();

        protected virtual void LateUpdate()
        {
            foreach (var finger in lines.Keys.Except(LeanTouch.Fingers).ToList())
            {
                Destroy(lines[finger].gameObject);
                lines.Remove(finger);
            }
            foreach (var finger in LeanTouch.Fingers)
            {
                if (!lines.TryGetValue(finger, out var line))
                {
                    var child = new GameObject("Line");
                    child.transform.SetParent(transform);
                    lines[finger] = line = child.AddComponent<LineRenderer>();
                }
                WritePositions(line, finger);
            }
        }

        protected abstract void WritePositions(LineRenderer line, LeanFinger finger);
    }
}
