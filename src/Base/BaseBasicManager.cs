using UnityEngine;

namespace Base
{
    /// <summary>
    /// A manager that belongs to one scene; the next scene's manager replaces it when it wakes.
    /// </summary>
    public class BaseBasicManager<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance { get; private set; }

        protected virtual void Awake()
        {
            Instance = this as T;
        }
    }
}
