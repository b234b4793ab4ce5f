using UnityEngine;

namespace SELDELOR {
    /// <summary>
    /// Helpers on engine types.
    /// </summary>
    public static class UnityExtensions {
        /// <summary>
        /// The world rect an orthographic camera shows, centred on the camera.
        /// </summary>
        public static Rect OrthographicViewRect (this Camera camera) {
            float height = 2 * camera.orthographicSize;
            float width = height * camera.aspect;
            Vector2 center = camera.transform.position;
            return new Rect (center.x - width * 0.5f, center.y - height * 0.5f, width, height);
        }

        /// <summary>
        /// Degrees from the positive X axis, from -180 to 180.
        /// </summary>
        public static float Angle (this Vector2 v) {
            return Mathf.Atan2 (v.y, v.x) * Mathf.Rad2Deg;
        }
    }
}
