/*
 * Holds a symbol index and a list index for one slot item.
 */
using UnityEngine;

namespace FortuneSlot
{
    public class SlotItemData
    {
        public int symbolIndex = 0;
        public int listIndex = 0;
    }
}
