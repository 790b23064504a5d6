using UnityEngine;

namespace Base
{
    /// <summary>
    /// One instance lives across scene loads; a second one, made when the scene is loaded again,
    /// removes itself in Awake.
    /// </summary>
    public class BaseSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        protected static T _instance;

        public static T Instance => _instance;

        protected virtual void Awake()
        {
            if (_instance == null) {
                _instance = this as T;
                DontDestroyOnLoad(gameObject);
            } else if (_instance != this) {
                Destroy(gameObject);
            }
        }
    }
}
