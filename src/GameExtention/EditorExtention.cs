/*
 * Serializable pair of flags holding editor foldout and delete state.
 */
using UnityEngine;

namespace GameExtention
{
    [System.Serializable]
    public class EditorExtention
    {
        public bool isfoldout;
        public bool isdelete;
    }
}
