using UnityEngine;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem
{
    /// <summary>
    /// 参照物を管理するクラス
    /// 
    /// On the manager object itself; every IReference under it (hidden ones too) gets Init.
    /// </summary>
    public class ObjReferenceGroup : MonoBehaviour
    {
        public void Init(BaseGameManager manager)
        {
            foreach (var reference in gameObject.GetComponentsInChildren<IReference>(true))
            {
                reference.Init(manager);
            }
        }
    }
}
