using UnityEngine;

namespace Lean.Touch
{
	// This script allows you to drag the current GameObject around
	[RequireComponent(typeof(Collider2D))]
	public class LeanDraggable2D : MonoBehaviour
	{
        public GameObject ManagerGameObject;
		/// <summary>This stores the layers we want the raycast to hit (make sure this GameObject's layer is included!)</summary>
		[Tooltip("This stores the layers we want the raycast to hit (make sure this GameObject's layer is included!)")]
		public LayerMask LayerMask = Physics2D.DefaultRaycastLayers;

		// This stores the finger currently dragging this GameObject
		private LeanFinger draggingFinger;

		/// <summary>
		/// The events are static, so unhooking in OnDisable stops a disabled or destroyed object
		/// from still receiving fingers.
		/// </summary>
		protected virtual void OnEnable()
		{
			// Hook events
			LeanTouch.OnFingerDown += OnFingerDown;
			LeanTouch.OnFingerUp   += OnFingerUp;
		}

		protected virtual void OnDisable()
		{
			// Unhook events
			LeanTouch.OnFingerDown -= OnFingerDown;
			LeanTouch.OnFingerUp   -= OnFingerUp;
		}

		protected virtual void LateUpdate()
		{
			// Is this GameObject dragged?
			if (draggingFinger != null && Camera.main != null)
			{
                // The round trip through screen space keeps the object's camera depth while
                // applying the finger's pixel delta.
                var screenPosition = Camera.main.WorldToScreenPoint(transform.position);
					screenPosition += (Vector3)draggingFinger.DeltaScreenPosition;
					transform.position = Camera.main.ScreenToWorldPoint(screenPosition);
				
			}
		}

		private void OnFingerDown(LeanFinger finger)
		{
			// Raycast information
            var worldPosition = finger.GetWorldPosition(1.0f);

			// Overlap the cursor
			var overlap = Physics2D.OverlapPoint(worldPosition, LayerMask);

			// Check for overlap
			if (overlap != null && IsChildOf(overlap.transform) == true)
			{
				// Only one finger drags at a time; a later finger landing on this object replaces
				// the earlier one.
				draggingFinger = finger;
            }
		}

		private void OnFingerUp(LeanFinger finger)
		{
			// Stop dragging?
			if (finger == draggingFinger)
			{
				draggingFinger = null;
			}
		}

		/// <summary>
		/// Walks up the parents, so touching a child collider still counts as touching this object.
		/// </summary>
		private bool IsChildOf(Transform target)
		{
			if (target != null)
			{
				if (target == transform)
				{
					return true;
				}

				return IsChildOf(target.parent);
			}

			return false;
		}
	}
}
