using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{

    // This class stores a snapshot of a position as a specific moment in time
    public class LeanSnapshot
	{
		/// <summary>
		/// Shared pool of reusable snapshots, with capacity preset to 1000 so the list does not
		/// grow.
		/// </summary>
		public static List<LeanSnapshot> InactiveSnapshots = new List<LeanSnapshot>(1000);

		public float                     Age;
		public Vector2                   ScreenPosition;

		public LeanSnapshot()
		{
		}

		// This will convert the stored screen position to world space, and return it
		public Vector3 GetWorldPosition(float distance, Camera camera = null)
		{
			if (camera == null)
			{
				camera = Camera.main;
			}

			if (camera != null)
			{
                // The z value is the distance in front of the camera that the screen point is
                // projected to.
                var point = new Vector3(ScreenPosition.x, ScreenPosition.y, distance);

				return camera.ScreenToWorldPoint(point);
			}

			// Reached only when no camera is given and Camera.main is null.
			return default(Vector3);

		}

		// This will take an inactive snapshot from the pool, or create a new one, and return it
		public static LeanSnapshot Pop()
		{
			if (InactiveSnapshots.Count > 0)
			{
				// Taking from the end avoids shifting the list on removal.
				var index    = InactiveSnapshots.Count - 1;
				var snapshot = InactiveSnapshots[index];

				InactiveSnapshots.RemoveAt(index);

				return snapshot;
			}

			return new LeanSnapshot();
		}
	}
}
