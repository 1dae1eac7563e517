/*
 * Counts frames and, about every half second of real time, writes the average frame rate over that
 * window to a label, then resets the count and the window start.
 */
using UnityEngine;

namespace EscapeSystem
{
    public class FPSCheck : MonoBehaviour
    {
        int _cnt = 0;
        float _prev = 0;
        [SerializeField]
        UILabel _label = null;

        void Start()
        {
            _cnt = 0;
            _prev = 0;
        }

        void Update()
        {
            _cnt++;
            float _time = Time.realtimeSinceStartup - _prev;
            if (_time >= 0.5f)
            {
                _label.text = GetFPS(_time).ToString(".00");
                _cnt = 0;
                _prev = Time.realtimeSinceStartup;
            }
        }

        public float GetFPS(float time)
        {
            // Frames counted divided by elapsed seconds, so 30 frames over 0.5 seconds gives 60.
            return _cnt / time;
        }
    }
}
