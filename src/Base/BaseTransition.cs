using UnityEngine;

namespace Base
{
    /// <summary>
    /// Scales its object between nothing and its full size over a short fixed time, then switches
    /// it off or destroys it when asked to.
    /// </summary>
    public class BaseTransition : MonoBehaviour
    {
        public const float Duration = 0.2f;

        public Vector3 fullScale;
        public float current = 1;
        float target = 1;
        bool deactivate;
        bool destroy;

        /// <summary>
        /// Returns the time left until the object reaches target.
        /// </summary>
        public float Play(float target, bool instant, bool deactivate, bool destroy)
        {
            this.target = target;
            this.deactivate = deactivate;
            this.destroy = destroy;
            if (instant) {
                current = target;
            }
            Apply();
            return Mathf.Abs(target - current) * Duration;
        }

        void Update()
        {
            current = Mathf.MoveTowards(current, target, Time.unscaledDeltaTime / Duration);
            Apply();
        }

        void Apply()
        {
            transform.localScale = fullScale * current;
            if (current == target) {
                if (deactivate) {
                    gameObject.SetActive(false);
                }
                if (destroy) {
                    Destroy(gameObject);
                }
                deactivate = destroy = false;
            }
        }
    }
}
