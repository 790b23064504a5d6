/*
 * Writes its required friend count into a TextMesh once, at Start.
 */
using UnityEngine;

namespace Game
{
    public class Door : MonoBehaviour
    {
        public int needFriends;

        [SerializeField] TextMesh text;

        private void Start()
        {
            text.text = needFriends.ToString();
        }
    }
}
