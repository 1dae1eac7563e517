using System;
using System.Collections.Generic;
using UnityEngine;

namespace EscapeSystem
{
    /// <summary>
    /// アイテムを管理するクラス (アイテムボックス)
    /// 
    /// Holding an item is the Session flag under its close-up tag. The box's slots are the
    /// UIButtons under this object, in order: slot i shows the i-th item held (the others are
    /// hidden), and a tap on it opens that item's close-up.
    /// </summary>
    public class ItemManager : MonoBehaviour
    {
        private BaseGameManager manager;

        /// <summary>
        /// アイテムの上画面を開いた時に上画面タグで呼ぶ
        /// </summary>
        private Action<string> itemupevent;

        /// <summary>
        /// 持っているアイテムの上画面タグ
        /// </summary>
        private List<string> items = new List<string>();

        private List<UIButton> slots = new List<UIButton>();

        /// <summary>
        /// 持っているアイテムの上画面タグ (ボックスの並び順)
        /// </summary>
        public IReadOnlyList<string> Items
        {
            get { return items.AsReadOnly(); }
        }

        public void Init(BaseGameManager _manager, Action<string> _itemupevent)
        {
            manager = _manager;
            itemupevent = _itemupevent;

            slots.Clear();
            slots.AddRange(gameObject.GetComponentsInChildren<UIButton>(true));
            for (int i = 0; i < slots.Count; i++)
            {
                int index = i;
                slots[i].onClick.Clear();
                slots[i].onClick.Add(new EventDelegate(() => OnSlot(index)));
            }
            SlotUpdate();
        }

        /// <summary>
        /// アイテムを取得する
        /// itemname is the item's icon art, which is blank here, so only the close-up tag is kept.
        /// Every caller passes false for the flag and shows the close-up itself; nothing here
        /// depends on it.
        /// </summary>
        public void ItemGet(string itemname, string upobjtag, bool isselect = false)
        {
            if (!items.Contains(upobjtag))
            {
                items.Add(upobjtag);
            }
            Session.SetBoolean(upobjtag, true);
            SlotUpdate();
        }

        /// <summary>
        /// アイテムを使う (ボックスから消してフラグを消す)
        /// </summary>
        public void ItemUsed(params string[] upobjtags)
        {
            foreach (var upobjtag in upobjtags)
            {
                items.Remove(upobjtag);
                Session.SetBoolean(upobjtag, false);
            }
            SlotUpdate();
        }

        /// <summary>
        /// アイテムボックスのタップの on/off
        /// </summary>
        public void IsItemColl(bool isenable)
        {
            foreach (var slot in slots)
            {
                // 当たり判定 (コライダー) ごと切り替わる
                slot.isEnabled = isenable;
            }
        }

        /// <summary>
        /// スロットのタップ: そのアイテムの上画面を開く
        /// </summary>
        private void OnSlot(int index)
        {
            if (index >= items.Count)
            {
                return;
            }
            var uptag = items[index];
            manager.GetUpScreen.Show(uptag);
            if (itemupevent != null)
            {
                itemupevent(uptag);
            }
        }

        private void SlotUpdate()
        {
            for (int i = 0; i < slots.Count; i++)
            {
                slots[i].gameObject.SetActive(i < items.Count);
            }
        }
    }
}
