// Stand-in for Standard Assets' AutoMoveAndRotate: turns its transform by rotateDegreesPerSecond
// each frame while enabled.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class AutoMoveAndRotate : MonoBehaviour
    {
        public Vector3 rotateDegreesPerSecond;

        void Update() => transform.Rotate(rotateDegreesPerSecond * Time.deltaTime);
    }
}
