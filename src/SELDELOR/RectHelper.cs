using UnityEngine;

namespace SELDELOR {
    /// <summary>
    /// Helpers on rects.
    /// </summary>
    public static class RectHelper {
        /// <summary>
        /// A uniform point inside the rect.
        /// </summary>
        public static Vector2 RandomPoint (this Rect rect) {
            return new Vector2 (Random.Range (rect.xMin, rect.xMax), Random.Range (rect.yMin, rect.yMax));
        }

        /// <summary>
        /// The same-size rect with its left edge at x and its bottom at y.
        /// </summary>
        public static Rect AlignMinXMinY (this Rect rect, float x, float y) {
            return new Rect (x, y, rect.width, rect.height);
        }

        /// <summary>
        /// The same-size rect with its right edge at x and its bottom at y.
        /// </summary>
        public static Rect AlignMaxXMinY (this Rect rect, float x, float y) {
            return new Rect (x - rect.width, y, rect.width, rect.height);
        }
    }
}
