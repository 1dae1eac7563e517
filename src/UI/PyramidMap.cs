using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// ピラミッドのマップ
    /// One marker per map slot; only the marker of the slot the player is in is shown.
    /// </summary>
    public class PyramidMap : MonoBehaviour
    {
        /// <summary>
        /// Markers by slot number: slots[0] is map slot 0. The stages use slots 0 to 9.
        /// </summary>
        [SerializeField]
        List<GameObject> slots = new List<GameObject>();

        /// <summary>
        /// The slot shown now; -1 before the first MapChange.
        /// </summary>
        public int GetNowSlot { get; private set; } = -1;

        public void InitMap()
        {
            GetNowSlot = -1;
            slots.ForEach(slot => slot.SetActive(false));
        }

        public void MapChange(int slot)
        {
            GetNowSlot = slot;
            for (int i = 0; i < slots.Count; i++)
                slots[i].SetActive(i == slot);
        }
    }
}
