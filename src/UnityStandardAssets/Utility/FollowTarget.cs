using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class FollowTarget : MonoBehaviour
    {
        // The target object to follow
        public Transform target;

        // The offset from the target object
        public Vector3 offset = new Vector3(0f, 7.5f, 0f);

        /// <summary>
        /// LateUpdate runs after every Update, so the target's move for this frame is already
        /// applied.
        /// </summary>
        private void LateUpdate()
        {
            // Place our position at the target plus the offset.
            transform.position = target.position + offset;
        }
    }
}
