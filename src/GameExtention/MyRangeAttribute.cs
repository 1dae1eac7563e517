/*
 * Inspector attribute that stores a readonly minimum and maximum, both floats, given once in the
 * constructor.
 */
using UnityEngine;

namespace GameExtention
{
    /// <summary>
    /// インスペクターで値の範囲を指定する属性 ([MyRange(0.0f, 1.0f)])
    /// </summary>
    public class MyRangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public MyRangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }
}
