using UnityEngine;

namespace Lean.Touch
{
	/// <summary>This component allows you to drag this GameObject along the currently selected LeanFinger without interpolation. See LeanDraggable3DSmooth for smooth interpolation.</summary>
	[RequireComponent(typeof(Collider))]
	public class LeanDraggable3D : MonoBehaviour
	{
		/// <summary>
		/// -5 has every bit set except bit 2, so every layer except layer 2 is hit.
		/// </summary>
		[Tooltip("This stores the layers we want the raycast to hit (make sure this GameObject's layer is included!)")]
		public LayerMask LayerMask = -5; // UI, Ignore Raycast

		/// <summary>This stores the finger that is currently dragging this GameObject.</summary>
		private LeanFinger draggingFinger;

		/// <summary>
		/// The events are static, so they are unhooked in OnDisable. Otherwise a disabled or
		/// destroyed object would still receive finger events.
		/// </summary>
		protected virtual void OnEnable()
		{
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
				// Converting to screen space, adding the finger's pixel delta and converting back
				// keeps the object at its current depth from the camera.
				var screenPosition = Camera.main.WorldToScreenPoint(transform.position);

				screenPosition += (Vector3)draggingFinger.DeltaScreenPosition;

				transform.position = Camera.main.ScreenToWorldPoint(screenPosition);
			}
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
		/// Only the finger that started the drag ends it; other fingers lifting are ignored.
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
			// Walks up the parent chain, so a collider on any child also counts. It returns false
			// once the root's null parent is reached.
			return target != null && (target == transform || IsChildOf(target.parent));
		}
	}
}
