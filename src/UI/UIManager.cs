/*
 * Root of the UI that finds the main UI components among its children and wires their buttons to
 * the game manager. Awake caches the camera, tool bar, menu, stage clear, text window and map.
 * Init calls Init on every child that implements IUIObject and then connects the bar arrows, top
 * bar buttons and menu buttons to manager and stage clear handlers. SetEvent relies on the
 * references from Awake, so Init must run after it.
 */
using System.Linq;
using UnityEngine;

namespace UI
{
    public class UIManager : MonoBehaviour
    {
        [SerializeField]
        Transform upobj_parent = null;

        [SerializeField]
        bool isfps = false;

        public Transform GetUpobjParent => upobj_parent;
        public UICamera GetUICamera { get; private set; }
        public UIToolBar ToolBar { get; private set; }
        public UIMenu GetMenu { get; private set; }
        public UIStageClear GetStageClear { get; private set; }
        public UITextWindow GetTextWindow { get; private set; }
        public UIOpening GetOpening { get; private set; }
        public UIEnding GetEnding { get; private set; }
        public PyramidMap GetMap { get; private set; }

        void Awake()
        {
            // Each reference is looked up only while it is still null, and the lookup takes the
            // first matching component among the children.
            if (GetUICamera == null) GetUICamera = transform.GetComponentInChildren<UICamera>();
            if (ToolBar == null) ToolBar = transform.GetComponentInChildren<UIToolBar>();
            if (GetMenu == null) GetMenu = transform.GetComponentInChildren<UIMenu>();
            if (GetStageClear == null) GetStageClear = transform.GetComponentInChildren<UIStageClear>();
            if (GetTextWindow == null) GetTextWindow = transform.GetComponentInChildren<UITextWindow>();
            if (GetMap == null) GetMap = transform.GetComponentInChildren<PyramidMap>();
        }

        public void Init(BaseGameManager manager)
        {
            var uitool = transform.GetComponentsInChildren<IUIObject>().ToList();
            uitool.ForEach((item) => item.Init(manager));

            SetEvent(manager);
        }

        private void SetEvent(BaseGameManager manager)
        {
            //////////BottombarEvent
            ToolBar.Bottombar.UpClose.SetEvent(manager.UpScreenClose);

            // Home opens the menu and hides every tool bar. The menu's Back event set below shows
            // them again.
            ToolBar.Topbar.Home.SetEvent(() => {
                    GetMenu.OnMenu();
                    ToolBar.IsToolBarActive(ToolBarType.All, false);
                });

            ToolBar.Topbar.Select.SetEvent(GetStageClear.OnSelect);

            ToolBar.Bottombar.BackArrow.SetEvent(manager.BackArrowAction);

            ToolBar.Bottombar.LeftArrow.SetEvent(manager.StageLeftMove);

            ToolBar.Bottombar.RightArrow.SetEvent(manager.StageRightMove);

            GetMenu.SetHomeEvent(GetStageClear.OnHome);

            GetMenu.SetSelectEvent(GetStageClear.OnSelect);

            GetMenu.SetBackEvent(() => ToolBar.IsToolBarActive(ToolBarType.All, true));

            GetMenu.SetHintEvent(null);

            GetMenu.SetAnswerEvent(null);

            GetMenu.SetMailEvent(GetStageClear.OnMail);
        }
    }
}
