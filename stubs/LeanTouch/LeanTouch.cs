// Stand-in for the Lean Touch asset's LeanTouch: turns the engine's touches into fingers, finger events and gestures.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lean.Touch
{
    /// <summary>A component in the scene; each frame it updates the fingers from Input's touches.</summary>
    public class LeanTouch : MonoBehaviour
    {
        public static readonly List<LeanFinger> Fingers = new List<LeanFinger>();

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerUp;

        /// <summary>The average movement of the fingers that are down since last frame, in pixels.</summary>
        public static Vector2 DragDelta { get; private set; }

        /// <summary>The average screen position of the fingers that are down.</summary>
        public static Vector2 CenterOfFingers { get; private set; }

        /// <summary>Their spread now over their spread last frame; 1 with fewer than two.</summary>
        public static float PinchScale { get; private set; } = 1f;

        /// <summary>Degrees they turned about their centre since last frame, counter-clockwise; 0 with fewer than two.</summary>
        public static float TwistDegrees { get; private set; }

        protected virtual void OnEnable() => Fingers.Clear();

        protected virtual void Update()
        {
            var touches = Enumerable.Range(0, Input.touchCount).Select(Input.GetTouch).ToList();
            var ended = new List<LeanFinger>();
            foreach (var finger in Fingers.ToList())
                if (!touches.Any(t => t.fingerId == finger.Index)) ended.Add(finger);
            foreach (var touch in touches)
            {
                var finger = Fingers.FirstOrDefault(f => f.Index == touch.fingerId);
                if (finger == null)
                {
                    finger = new LeanFinger { Index = touch.fingerId, StartScreenPosition = touch.position, LastScreenPosition = touch.position, ScreenPosition = touch.position };
                    Fingers.Add(finger);
                    OnFingerDown?.Invoke(finger);
                }
                else
                {
                    finger.LastScreenPosition = finger.ScreenPosition;
                    finger.ScreenPosition = touch.position;
                }
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) ended.Add(finger);
            }
            foreach (var finger in ended)
            {
                Fingers.Remove(finger);
                OnFingerUp?.Invoke(finger);
            }
            UpdateGestures();
        }

        private static void UpdateGestures()
        {
            var count = Fingers.Count;
            DragDelta = count == 0 ? Vector2.zero : Average(f => f.DeltaScreenPosition);
            CenterOfFingers = count == 0 ? Vector2.zero : Average(f => f.ScreenPosition);
            PinchScale = 1f;
            TwistDegrees = 0f;
            if (count < 2) return;
            var lastCenter = Average(f => f.LastScreenPosition);
            var lastSpread = Fingers.Average(f => (f.LastScreenPosition - lastCenter).magnitude);
            if (lastSpread > 0) PinchScale = Fingers.Average(f => (f.ScreenPosition - CenterOfFingers).magnitude) / lastSpread;
            TwistDegrees = Fingers.Average(f =>
            {
                var turn = Angle(f.ScreenPosition - CenterOfFingers) - Angle(f.LastScreenPosition - lastCenter);
                return turn > 180 ? turn - 360 : turn < -180 ? turn + 360 : turn;
            });
        }

        private static Vector2 Average(Func<LeanFinger, Vector2> value) =>
            Fingers.Aggregate(Vector2.zero, (sum, f) => sum + value(f)) / Fingers.Count;

        private static float Angle(Vector2 v) => (float)(Math.Atan2(v.y, v.x) * 180 / Math.PI);
    }
}
