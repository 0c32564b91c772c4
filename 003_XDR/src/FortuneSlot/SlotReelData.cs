using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace FortuneSlot
{
	/// <summary>
	/// One reel of the slot machine: its scroll view, the symbols it holds, the tween that spins it
	/// and its win effects, one per symbol index.
	/// </summary>
	[Serializable]
	public class SlotReelData
	{
		public SlotReelScroll reelScroll;
		public List<SlotItemData> dataList = new List<SlotItemData>();
		[NonSerialized] public Tweener tween;
		public Transform[] borderEffect;
		public Transform[] symbolEffect;
	}
}
