/*
 * Init binds the event 絵画スウィートルーム to OnUp, which shows a close-up under the shorter name 絵画スウィート,
 * so the event and screen names differ here.
 */
using UnityEngine;
using UnityEngine.UI;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  絵画
    /// </summary>
    public class SweetArt : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public SweetArt(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("絵画スウィートルーム", OnUp);
		}

		public void OnUp(){
            manager.GetUpScreen.Show ("絵画スウィート");
		}
    }

}
