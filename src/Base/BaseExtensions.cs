using System.Collections.Generic;
using UnityEngine;

namespace Base
{
    public static class BaseExtensions
    {
        /// <summary>
        /// Switches the object on and scales it in, from nothing when it was off or when restart is
        /// set; returns the duration, zero when instant.
        /// </summary>
        public static float TransitionIn(this GameObject go, bool instant, bool restart)
        {
            BaseTransition transition = GetTransition(go);
            if (!go.activeSelf || restart) {
                transition.current = 0;
            }
            go.SetActive(true);
            return transition.Play(1, instant, false, false);
        }

        /// <summary>
        /// Scales the object out and, with deactivate, switches it off at the end; an object that
        /// is off is left as it is.
        /// </summary>
        public static float TransitionOut(this GameObject go, bool deactivate)
        {
            return go.RemoveWithTransition(deactivate, false);
        }

        /// <summary>
        /// Works like TransitionOut and, with destroy, destroys the object at the end.
        /// </summary>
        public static float RemoveWithTransition(this GameObject go, bool deactivate, bool destroy)
        {
            if (!go.activeSelf) {
                return 0;
            }
            return GetTransition(go).Play(0, false, deactivate, destroy);
        }

        static BaseTransition GetTransition(GameObject go)
        {
            BaseTransition transition = go.GetComponent<BaseTransition>();
            if (transition == null) {
                transition = go.AddComponent<BaseTransition>();
                transition.fullScale = go.transform.localScale;
            }
            return transition;
        }

        public static Vector2 GetPosXY(this Transform transform)
        {
            return new Vector2(transform.position.x, transform.position.y);
        }

        public static void SetPosXY(this Transform transform, Vector2 pos)
        {
            transform.position = new Vector3(pos.x, pos.y, transform.position.z);
        }

        public static T GetRandomElement<T>(this List<T> list)
        {
            return list[Random.Range(0, list.Count)];
        }
    }
}
