using UnityEngine;

namespace Base
{
    public class BaseInputManager<T> : BaseSingleton<T> where T : MonoBehaviour
    {
        /// <summary>
        /// Set when a UI element takes the input.
        /// </summary>
        public bool uiClicked;
    }
}
