/*
 * Wraps a serialized rotation tween and 2D collider so a controller can play, rewind and toggle a
 * rotating button and be told when its tween ends.
 */
using UnityEngine;
using EscapeSystem.StoneInput;

namespace EscapeSystem.StoneInput
{
    public class RotationButton : MonoBehaviour
    {
        #region Property
        public TweenRotation Tweener { get { return self; } }
        public bool IsColl{
            get{
                // Needs coll2D assigned in the inspector.
                return coll2D.enabled;
            }
            set{
                coll2D.enabled = value;
            }
        }
        public Transform Cache{
            get{
                if(cache == null){
                    cache = transform;
                }
                return cache;
            }
        }

        public Quaternion LocalRota{
            get{
                return Cache.localRotation;
            }
            set{
                Cache.localRotation = value;
            }
        }
        /// <summary>
        /// Parsed lazily from the name; -1 means unparsed. A non-integer name makes TryParse store
        /// 0, which then sticks.
        /// </summary>
        public int Index{
            get{
                if(index == -1){
                    int.TryParse(gameObject.name, out index);
                }
                return index;
            }
        }
        #endregion
        #region Method
        public void Play()
        {
            Tweener.Play();
        }

        public void Reset()
        {
            Tweener.ResetToBeginning();
        }

        public void SetFinishEvent(RotaFinishEvent callback)
        {
            // The wrapper passes this button to the callback, so one handler can serve many
            // buttons; a null callback does nothing.
            Tweener.SetOnFinished(() =>
            {
                if (callback != null)
                {
                    callback(this); 
                }
            });
        }
        #endregion

        #region Variable｡
        [SerializeField]
        TweenRotation self;
        [SerializeField]
        Collider2D coll2D;
        Transform cache;
        int index = -1;
        #endregion
       
    }
}
