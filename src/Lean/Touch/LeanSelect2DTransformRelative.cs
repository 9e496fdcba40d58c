/*
 * Each frame, moves, rotates and scales the GameObject that the LeanSelect2D base reports as
 * selected, using LeanTouch gesture values. Each step has its own flag, and each converts between
 * world and screen space through Camera.main, so nothing runs without a main camera.
 */
using UnityEngine;

namespace Lean.Touch
{
	/// <summary>This component allows you to select, and transform, a 2D object using relative transformation from a finger press.</summary>
	public class LeanSelect2DTransformRelative : LeanSelect2D
    {
		public bool AllowTranslate = true;
		public bool AllowRotate    = true;
		public bool AllowScale     = true;

		protected virtual void Update()
		{
			if (SelectedGameObject != null && Camera.main != null)
			{
				if (AllowTranslate == true)
				{
					Translate(SelectedGameObject.transform, LeanTouch.DragDelta);
				}

				if (AllowRotate == true)
				{
					RotateRelative(SelectedGameObject.transform, LeanTouch.TwistDegrees, LeanTouch.CenterOfFingers);
				}

				if (AllowScale == true)
				{
					ScaleRelative(SelectedGameObject.transform, LeanTouch.PinchScale, LeanTouch.CenterOfFingers);
				}
			}
		}

		public void Translate(Transform transform, Vector2 screenPositionDelta)
		{
			// WorldToScreenPoint keeps the object's depth in z, so adding the screen delta and
			// converting back leaves its distance from the camera unchanged.
			var position = Camera.main.WorldToScreenPoint(transform.position);

			position += (Vector3)screenPositionDelta;

			transform.position = Camera.main.ScreenToWorldPoint(position);
		}

		public void RotateRelative(Transform transform, float angleDelta, Vector2 referencePoint)
		{
			var point = Camera.main.ScreenToWorldPoint(referencePoint);

			transform.RotateAround(point, Camera.main.transform.forward, angleDelta);
		}

		public void ScaleRelative(Transform transform, float scale, Vector2 referencePoint)
		{
			// A scale of zero or less is ignored. Otherwise the screen offset from the reference
			// point is multiplied by scale: reference (100, 100), object at (200, 100) and scale 2
			// give x = 100 + 100 × 2 = 300, so the object moves away while its local scale
			// doubles.
			if (scale > 0.0f)
			{
				var position = Camera.main.WorldToScreenPoint(transform.position);

				position.x = referencePoint.x + (position.x - referencePoint.x) * scale;
				position.y = referencePoint.y + (position.y - referencePoint.y) * scale;

				transform.position = Camera.main.ScreenToWorldPoint(position);

				transform.localScale *= scale;
			}
		}
	}
}
