using UnityEngine;

namespace Game
{
    /// <summary>
    /// Marker component with no behaviour of its own.
    /// </summary>
    public class Goal : MonoBehaviour
    {
    }
}
