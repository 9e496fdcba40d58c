using UnityEngine;

namespace Lean.Touch
{
	/// <summary>This component allows you to drag this GameObject along the currently selected LeanFinger with smooth interpolation. See LeanDraggable3D for sharp movement.</summary>
	[RequireComponent(typeof(Collider))]
	public class LeanDraggable3DSmooth : MonoBehaviour
	{
		/// <summary>
		/// -5 has every bit set except bit 2, so every layer except layer 2 is hit.
		/// </summary>
		[Tooltip("This stores the layers we want the raycast to hit (make sure this GameObject's layer is included!)")]
		public LayerMask LayerMask = -5; // UI, Ignore Raycast

		/// <summary>
		/// Higher values close the gap faster. At 0 the object never moves.
		/// </summary>
		[Tooltip("How quickly smoothly this GameObject moves toward the target position")]
		public float Sharpness = 10.0f;

		/// <summary>This stores the finger that is currently dragging this GameObject.</summary>
		private LeanFinger draggingFinger;

		/// <summary>This stores the current position.</summary>
		private Vector3 targetPosition;

		/// <summary>
		/// The target is reset on enable so the object does not glide back to an old position.
		/// </summary>
		protected virtual void OnEnable()
		{
			// Set the inital target position
			targetPosition = transform.position;

			// Hook into events
			LeanTouch.OnFingerDown += OnFingerDown;
			LeanTouch.OnFingerUp   += OnFingerUp;
		}

		protected virtual void OnDisable()
		{
			// Unhook into events
			LeanTouch.OnFingerDown -= OnFingerDown;
			LeanTouch.OnFingerUp   -= OnFingerUp;
		}

		protected virtual void LateUpdate()
		{
			// If we are currently dragging this GameObject
			if (draggingFinger != null && Camera.main != null)
			{
				// The delta goes into targetPosition rather than the position, so moves accumulate
				// while the object is still catching up.
				var screenPosition = Camera.main.WorldToScreenPoint(transform.position);

				screenPosition += (Vector3)draggingFinger.DeltaScreenPosition;

				// Use the target position to store the difference
				targetPosition += Camera.main.ScreenToWorldPoint(screenPosition) - transform.position;
			}

			// Smoothly interpolate to the target position
            var factor = Mathf.Exp(-Sharpness * Time.deltaTime);

            // The factor is the share of the remaining gap kept this frame, independent of frame
            // rate. Sharpness 10 at 0.016 s gives exp(-0.16) ≈ 0.85, so about 15% of the gap
            // closes.
            transform.position = Vector3.Lerp(targetPosition, transform.position, factor);
		}

		/// <summary>
		/// A later finger pressed on this object replaces the one already dragging it.
		/// </summary>
		private void OnFingerDown(LeanFinger finger)
		{
			// Raycast information
			var ray = finger.GetRay();
			var hit = default(RaycastHit);

			// Was this finger pressed down on this GameObject?
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity, LayerMask) && IsChildOf(hit.transform))
			{
				// This finger is now dragging this GameObject
				draggingFinger = finger;
			}
		}

		/// <summary>
		/// Only the finger that started the drag ends it.
		/// </summary>
		private void OnFingerUp(LeanFinger finger)
		{
		    // Was this finger dragging this GameObject?
			if (finger == draggingFinger)
			{
			    // Stop dragging this GameObject
			    draggingFinger = null;
			}
		}

		/// <summary>This method checks if the current target, or one of its parents are equal to the targetRoot.</summary>
		private bool IsChildOf(Transform target)
		{
			return target != null && (target == transform || IsChildOf(target.parent));
		}
	}
}
