/*
 * An empty behaviour with no members. Player finds spikes by their tag.
 */
using UnityEngine;

namespace Game
{
    public class Spike : MonoBehaviour
    {
    }
}
