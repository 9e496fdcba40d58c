using UnityEngine;

namespace Lean.Touch
{
	/// <summary>This component allows you to draw a selection of the currently selected fingers as a line</summary>
	public class LeanDragLine : LeanDragTrail
	{
		/// <summary>
		/// Draws a line from where the finger first touched to where it is now, both at Distance
		/// from the camera.
		/// </summary>
		protected override void WritePositions(LineRenderer line, LeanFinger finger)
		{
			var from = finger.GetStartWorldPosition(Distance);
			var to   = finger.GetWorldPosition(Distance);

			// Exactly two vertices: the start point and the current point.
			line.SetVertexCount(2);

			line.SetPosition(0, from);
			line.SetPosition(1, to);
		}
	}
}
