/*
 * Base component that looks up its own GameObject and Transform once, on first use, and keeps them
 * in fields. The properties below read and write the active flag, the parent and the local
 * position through those cached references.
 */
using UnityEngine;

namespace GameExtention
{
    /// <summary>
    /// GameObject / Transform をキャッシュする基底クラス
    /// </summary>
    public class BaseObject : MonoBehaviour
    {
        private GameObject cachegameobject;
        private Transform cachetransform;

        public GameObject CacheGameObject
        {
            get
            {
                // Filled on the first read and returned as is afterwards.
                if (cachegameobject == null) cachegameobject = gameObject;
                return cachegameobject;
            }
        }

        public Transform CacheTransform
        {
            get
            {
                if (cachetransform == null) cachetransform = transform;
                return cachetransform;
            }
        }

        /// <summary>
        /// Reads the object's own active flag (activeSelf); setting it shows or hides the object.
        /// </summary>
        public bool IsActive
        {
            get { return CacheGameObject.activeSelf; }
            set { CacheGameObject.SetActive(value); }
        }

        public Transform Parent
        {
            // There is no getter, so reading the parent still goes through CacheTransform.
            set { CacheTransform.parent = value; }
        }

        public Vector3 LocalPosition
        {
            get { return CacheTransform.localPosition; }
            set { CacheTransform.localPosition = value; }
        }
    }
}
