/*
 * Init binds PC机 to OnUp, which shows the PC close-up under a name different from the event and
 * without SelectShow. It also binds PCキーボード to OnKeyboard, which calls SelectShow and then Show
 * with that name.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  パソコン机
    /// </summary>
    public class PcDesk : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public PcDesk(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("PC机", OnUp);
            manager.GetCommonMethod.SetEvent ("PCキーボード", OnKeyboard);
		}

		public void OnUp(){
			manager.GetUpScreen.Show ("PC");
		}

		public void OnKeyboard(){
			manager.GetUpScreen.SelectShow ("PCキーボード");
			manager.GetUpScreen.Show ("PCキーボード");
		}
    }
}
