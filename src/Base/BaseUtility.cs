/*
 * Static helpers that format a second count as a clock string, run show or remove transitions
 * across the scene, measure an orthographic camera's visible world area, and copy a Color with
 * channels replaced. The transition helpers return the largest value reported by any matching
 * object, and the edge helpers build on the half-size helper.
 */
using UnityEngine;

namespace Base
{
    public class BaseUtility
    {
        /// <summary>
        /// Splits the magnitude into days, hours, minutes and seconds by successive subtraction; a
        /// unit prints when nonzero or forced, and printing a larger unit forces every smaller one.
        /// Example: 3725.5 with showMilliSeconds gives 1 h, 2 min, 5 s, 500 ms, so "01:02:05.500";
        /// -45 gives "-45".
        /// </summary>
        public static string SecondsToTimeString(float time, bool showZeroDays = false, bool showZeroHours = false,
            bool showZeroMinutes = false, bool showMilliSeconds = false)
        {
            float magnitude = Mathf.Abs(time);

            int days = Mathf.FloorToInt(magnitude / 86400f);
            int hours = Mathf.FloorToInt((magnitude - days * 86400) / 3600f);
            int minutes =
                Mathf.FloorToInt((magnitude - days * 86400 - hours * 3600) / 60f);
            int seconds = Mathf.FloorToInt(magnitude - days * 86400 - hours * 3600 - minutes * 60);

            // Milliseconds come from the fractional part only and are truncated, not rounded.
            int milliseconds = Mathf.FloorToInt((magnitude - Mathf.FloorToInt(magnitude)) * 1000.0f);

            // The sign comes from the original value because every part above uses the magnitude.
            string retStr = time < 0.0f ? "-" : "";
            if (days > 0 || showZeroDays) {
                retStr += days.ToString().PadLeft(2, '0') + ":";
            }

            if (days > 0 || showZeroDays || hours > 0 || showZeroHours) {
                retStr += hours.ToString().PadLeft(2, '0') + ":";
            }

            if (days > 0 || showZeroDays || hours > 0 || showZeroHours || minutes > 0 || showZeroMinutes) {
                retStr += minutes.ToString().PadLeft(2, '0') + ":";
            }

            retStr += seconds.ToString().PadLeft(2, '0');

            if (showMilliSeconds) {
                retStr += "." + milliseconds.ToString().PadLeft(3, '0');
            }

            return retStr;
        }

        /// <summary>
        /// Matches every active GameObject when parent is null, otherwise parent and all its
        /// descendants, since IsChildOf includes the transform itself; returns 0 when nothing
        /// matches.
        /// </summary>
        public static float ShowAllWithTransition(GameObject parent = null)
        {
            float longest = 0;
            foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject))) {
                if (parent == null || go.transform.IsChildOf(parent.transform)) {
                    float current = go.TransitionIn(false, true);
                    longest = Mathf.Max(longest, current);
                }
            }

            return longest;
        }

        /// <summary>
        /// Same scan, calling RemoveWithTransition on each match with destroy passed through.
        /// </summary>
        public static float RemoveAllWithTransition(GameObject parent = null, bool destroy = false)
        {
            float longest = 0;
            foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject))) {
                if (parent == null || go.transform.IsChildOf(parent.transform)) {
                    float current = go.RemoveWithTransition(true, destroy);
                    longest = Mathf.Max(longest, current);
                }
            }

            return longest;
        }

        /// <summary>
        /// orthographicSize is half the height, so size 5 at aspect 1.6 gives 16 by 10; perspective
        /// cameras get Vector2.zero.
        /// </summary>
        public static Vector2 GetCameraWorldSize(Camera cam)
        {
            if (cam.orthographic) {
                float orthographicHeight = cam.orthographicSize * 2;
                float orthographicWidth = orthographicHeight * cam.aspect;
                return new Vector2(orthographicWidth, orthographicHeight);
            }
            return Vector2.zero;
        }
        /// <summary>
        /// Size 5 at aspect 1.6 gives 8 by 5.
        /// </summary>
        public static Vector2 GetCameraWorldHalfSize(Camera cam)
        {
            if (cam.orthographic) {
                return new Vector2(cam.orthographicSize * cam.aspect, cam.orthographicSize);
            }
            return Vector2.zero;
        }
        /// <summary>
        /// The edge helpers take their centre from cam's position.
        /// </summary>
        public static float GetCameraWorldLeft(Camera cam)
        {
            // With a perspective camera the half size is zero, so each edge is just the camera's
            // coordinate.
            return cam.transform.position.x - GetCameraWorldHalfSize(cam).x;
        }
        public static float GetCameraWorldRight(Camera cam)
        {
            return cam.transform.position.x + GetCameraWorldHalfSize(cam).x;
        }
        public static float GetCameraWorldBottom(Camera cam)
        {
            return cam.transform.position.y - GetCameraWorldHalfSize(cam).y;
        }
        public static float GetCameraWorldTop(Camera cam)
        {
            return cam.transform.position.y + GetCameraWorldHalfSize(cam).y;
        }

        /// <summary>
        /// Each swap builds a new Color and keeps color's alpha unless alpha is the replaced
        /// channel.
        /// </summary>
        public static Color ColorSwapRGB(Color color, float r, float g, float b)
        {
            return new Color(r, g, b, color.a);
        }
        public static Color ColorSwapR(Color color, float r)
        {
            return new Color(r, color.g, color.b, color.a);
        }
        public static Color ColorSwapG(Color color, float g)
        {
            return new Color(color.r, g, color.b, color.a);
        }
        public static Color ColorSwapB(Color color, float b)
        {
            return new Color(color.r, color.g, b, color.a);
        }
        public static Color ColorSwapA(Color color, float a)
        {
            return new Color(color.r, color.g, color.b, a);
        }
    }
}
