using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// 参照物 (ObjReference) の基底
    /// </summary>
    public abstract class ReferenceEvent : MonoBehaviour
    {
    }
}
