/*
 * Init binds two events for the toilet paper, its close-up and a raised view. Each handler calls
 * SelectShow and then Show with the same name as its event.
 */
using UnityEngine;
using EscapeSystem;
using EscapeSystem.ObjReferenceInterface;

namespace EscapeSystem.ObjReference
{
    /// <summary>
    ///  トイレットペーパー
    /// </summary>
    public class ToiletPaper : ReferenceEvent, IReference
    {
        private BaseGameManager manager;

        public ToiletPaper(){}

        public void Init(BaseGameManager _manager){
            manager = _manager;
            manager.GetCommonMethod.SetEvent ("トイレットペーパー", OnUp);
            manager.GetCommonMethod.SetEvent("トイレットペーパー上げ", OnToiletPaperUp);
        }

        public void OnUp()
        {
            manager.GetUpScreen.SelectShow("トイレットペーパー");
            manager.GetUpScreen.Show("トイレットペーパー");
        }

        public void OnToiletPaperUp()
        {
            manager.GetUpScreen.SelectShow("トイレットペーパー上げ");
            manager.GetUpScreen.Show("トイレットペーパー上げ");
        }
    }

}
