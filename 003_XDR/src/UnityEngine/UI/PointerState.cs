/*
 * Two-value enum with Inside at 0 and Outside at 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public enum PointerState
	{
		Inside,
		Outside
	}
}
