/*
 * Adds nothing to BaseSingleton: one instance per type survives scene loads.
 */
using UnityEngine;

namespace Base
{
    public class BaseSoundManager<T> : BaseSingleton<T> where T : MonoBehaviour
    {
    }
}
