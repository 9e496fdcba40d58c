// Stand-in for the Lean Touch asset's LeanSelect2D: selects the GameObject whose 2D collider is under a finger that goes down.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanSelect2D : MonoBehaviour
    {
        public LayerMask LayerMask = Physics2D.DefaultRaycastLayers;

        /// <summary>The selected object; null after a lone finger went down on nothing (a finger landing beside it during a pinch keeps it).</summary>
        public GameObject SelectedGameObject;

        protected virtual void OnEnable() => LeanTouch.OnFingerDown += Select;

        protected virtual void OnDisable() => LeanTouch.OnFingerDown -= Select;

        private void Select(LeanFinger finger)
        {
            var collider = Physics2D.OverlapPoint(finger.GetWorldPosition(1.0f), LayerMask);
            if (collider != null || LeanTouch.Fingers.Count == 1) SelectedGameObject = collider != null ? collider.gameObject : null;
        }
    }
}
