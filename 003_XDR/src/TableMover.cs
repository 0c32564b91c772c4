/*
 * Moves a horizontal row of poker tables in response to one-finger swipes, and snaps the row so
 * that one focused table sits at the spawner's position. Arrange lays the non-null tables out one
 * screen-width apart, in list order. Update follows a touch that began on the focused table, drags
 * this transform, and on release passes the swipe to AdjustFocus, which picks a neighbouring table
 * or the closest one. SetFocus tweens this transform to line the chosen table up with the spawner
 * and fires the table-changed callbacks once the tween completes. Add and Remove fill or clear
 * list slots and re-arrange the row.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

//테이블이 focus 될 때마다 SetFocus를 사용해서 focus된 테이블을 변경함
//현재 focus된 테이블은 focusedTable 변수로 참조함

public class TableMover : MonoBehaviour
{
	[SerializeField] protected List<PokerTable> _tables;
	[SerializeField] protected PokerTable _focusedTable;
	[SerializeField] protected PokerSpawner _pokerSpawner;
	[SerializeField] protected float _width;
	[SerializeField] protected float _height;
	/// <summary>
	/// Measured against a 1280-pixel-wide reference screen; Start scales it to real pixels in
	/// _dragThreshold.
	/// </summary>
	[SerializeField] protected float dragThreshold = 450;

	/// <summary>
	/// Count of non-null slots, refreshed by Add and Remove; Update does no dragging while it is
	/// exactly 1.
	/// </summary>
	[SerializeField] protected int openTableCount = 0;
	public List<PokerTable> tables { get { return _tables; } }
    public PokerTable focusedTable { get { return _focusedTable; } }
	public PokerSpawner pokerSpawner { get { return _pokerSpawner; } }

	private bool _dragging;
	private float _dragSpeed;
	private float _dragThreshold;
	private float _dragStartX;
	private float _dragValueX;

	private bool _isFirstTable;
	private bool _isLastTable;

	private System.Action<PokerTable> _tableChanged;

	void Start()
	{
		_dragStartX = 0;
		_dragValueX = 0;
		// Converts screen pixels to reference units. On a 640-pixel-wide screen this is 2, so a
		// 10-pixel finger move shifts the row by 20 units.
		_dragSpeed = 1280f / Screen.width;
		// For example, on a 1920-pixel-wide screen the default of 450 becomes 675 pixels.
		_dragThreshold = Screen.width * (dragThreshold / 1280f);
		_isFirstTable = false;
		_isLastTable = false;
	}

    void Update() {
		if (focusedTable != null)
		{
			// Swipes are ignored while the focused table's history or wallet panel is open, so
			// gestures on those panels leave the row still.
			if (focusedTable.history.gameObject.activeInHierarchy ||
				focusedTable.wallet.gameObject.activeInHierarchy) {
				return;
			}
		}
		// 테이블이 1개인 경우 이동 처리 하지 않음
		if (this.openTableCount == 1)
		{
			return;
		}
		if (Input.touchCount != 1) return;
		Touch touch = Input.touches[0];

		RaycastHit hit; 
		Ray ray;
		switch (touch.phase) {
		case TouchPhase.Began:
			ray = Camera.main.ScreenPointToRay(touch.position);
			
			if (Physics.Raycast(ray, out hit))
			{
				// A drag starts only on the focused table's own collider. _dragStartX keeps the
				// start for the total swipe length, and _dragValueX keeps the last position.
				if (IsPokerTable(hit.collider)) {
					_dragStartX = _dragValueX = touch.position.x;
                    _dragging = true;
                }
			}
			break;

		case TouchPhase.Moved:
			if (!_dragging) return;
			// A mostly vertical move doesn't shift the row, but it still updates _dragValueX, so
			// the next horizontal move doesn't jump by the skipped distance.
			if (Mathf.Abs(touch.deltaPosition.x) <= Mathf.Abs(touch.deltaPosition.y)){
				_dragValueX = touch.position.x;
				return;
			}

			ray = Camera.main.ScreenPointToRay(touch.position);
			
			if (Physics.Raycast(ray, out hit))
			{
				if (IsPokerTable(hit.collider)) {
					float value = touch.position.x - _dragValueX;
					_dragValueX = touch.position.x;

					float z = 1f;
					// Rubber-band resistance: dragging right on the first table, or left on the
					// last one, quarters the move, so 40 pixels become 10 before _dragSpeed is
					// applied.
					if (_isFirstTable && value > 0 || _isLastTable && value < 0) {
						z = 0.25f;
					}

					transform.localPosition += new Vector3(value, 0) * _dragSpeed * z;
				}
			}
			break;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			if (_dragging) {
				// Flick test on the last movement segment only, scaled by 0.1 and floored. A final
				// 25-pixel move gives 2 and a final 5-pixel move gives 0, but any leftward segment
				// such as -3 gives -1 because of the flooring.
				float delta = Mathf.Floor((touch.position.x - _dragValueX) * 0.1f);
				float force = touch.position.x - _dragStartX;
				ray = Camera.main.ScreenPointToRay(touch.position);

				// A release away from the focused table snaps the row back to the current focus.
				if (Physics.Raycast(ray, out hit) && IsPokerTable(hit.collider))
				{
					AdjustFocus(new Vector3(delta, 0), new Vector3(force, 0));
				}
				else SetFocus(_focusedTable);
			}
			_dragging = false;
			break;
    	default:
			return;
		}
    }

	public bool IsPokerTable(Collider collider) {
		return collider && _focusedTable && collider.gameObject == _focusedTable.gameObject;
	}

	/// <summary>
	/// Counts non-null slots from the start and is true only when the focused table is the first
	/// one found. For [null, A, B] with A focused, the count is 1 at A, so the result is true.
	/// </summary>
	public bool IsFirst() {
		int seed = 0;
		for (int i = 0; i < _tables.Count; i++) {
			if (_tables[i] != null) seed++;
			if (_tables[i] == _focusedTable && seed == 1) return true;
		}
		
		return false;
	}

	/// <summary>
	/// Mirror of IsFirst, scanning from the end of the list.
	/// </summary>
	public bool IsLast() {
		int seed = 0;
		for (int i = _tables.Count - 1; i >= 0; i--) {
			if (_tables[i] != null) seed++;
			if (_tables[i] == _focusedTable && seed == 1) return true;
		}

		return false;
	}
	
	/// <summary>
	/// Removing the delegate before adding it keeps it registered at most once, even when it is
	/// added repeatedly.
	/// </summary>
	public void AddTableChangedDelegate(Action<PokerTable> del) {
		_tableChanged -= del;
		_tableChanged += del;
	}

	public void RemoveTableChangedDelegate(Action<PokerTable> del) {
		_tableChanged -= del;
	}
	
	/// <summary>
	/// ordinal must already be a valid index, because the list is not grown here.
	/// </summary>
	public void Add(PokerTable table, int ordinal) {
		_tables[ordinal] = table;
		Arrange();
		SetFocus(table);
		openTableCount = this.GetOpenTableCount();
	}
	
	public void Remove(int index){
		if(_tables[index] != null){
            // Removing the focused table clears focus, and Refocus later picks the first remaining
            // table. Otherwise, since Arrange shifts positions, the current focus is re-aligned
            // with zero duration.
            if (_focusedTable == _tables[index])
            {
				_focusedTable = null;
				this.Invoke((Extensions.Method)this.Refocus, 0);
            }
			else
			{
				this.Invoke((Extensions.Method)RefocusImmediately, 0);
			}
            Destroy(_tables[index].gameObject);
			_tables[index] = null;
			Arrange();
		}
		openTableCount = this.GetOpenTableCount();
    }
	protected void RefocusImmediately() {
		try
		{
			// Falls back to the first non-null table when no table is focused.
			var focus = _focusedTable ? _focusedTable : _tables.FirstOrDefault(t => t != null);
			SetFocus(focus, 0f);
		}
		catch (System.Exception e)
		{
			DebugLog.Warning(e);
		}
	}
    protected void Refocus() {
		try {
			var focus = _tables.FirstOrDefault(t => t != null);
			SetFocus(focus);
		} catch (System.Exception e) {
			DebugLog.Warning(e);
		}
	}

	/// <summary>
	/// Clears matching slots only; it neither destroys the object nor changes focus.
	/// </summary>
	public void Remove(PokerTable table) {
		for (int i = 0; i < _tables.Count; i++) {
			if (_tables[i] == table) {
				_tables[i] = null;
				Arrange();
			}
		}
		openTableCount = this.GetOpenTableCount();
	}
	
	public void Arrange() {
		Vector3 pos = Vector3.zero;
		Camera cam = Camera.main;

		// Visible world size of the orthographic camera. Size 5 on a 1920x1080 screen gives height
		// 10 and width about 17.78. Null slots don't advance pos, so gaps close up.
		_height = cam.orthographicSize * 2;
		_width = _height * ((float) Screen.width / Screen.height);
		
		for (int i = 0; i < _tables.Count; i++){
			PokerTable table = _tables[i];

			if (!table)	continue;

            // fixed positions - horizontal
            table.transform.localPosition = pos;
            pos.x += _width;
		}
	}
	
	public void SetFocus(PokerTable table, bool isSpawner = false)
	{
		this.SetFocus(table, 0.2f, isSpawner);
	}

	public void SetFocus(PokerTable table, float dur, bool isSpawner = false) {
		if (!table)	return;

		// assumed is the row position that places the table exactly on the spawner, found by
		// subtracting the table's offset from the spawner.
		Vector3 offset = table.transform.position - pokerSpawner.transform.position;
		Vector3 assumed = transform.localPosition - offset;

		// A table that is already focused but displaced is tweened back without recomputing
		// first/last and without firing callbacks.
		if (_focusedTable == table && assumed != transform.localPosition) {
			// 자신만 푸쉬할 떄 같은 카드가 호출되면
			// 그거 다시 처리해야함
			// 클릭된 카드는 어차피 붙은 경우 들어오지 않기 때문에 
			// 바뀌는 좌표가 있으면 적용하도록 처리
			// 이렇게 하면 다른 테이블에는 영향 없음
			transform.DOLocalMove(assumed, dur, true);
			return;
		}

        _focusedTable = table;
		
		_isFirstTable = IsFirst();
		_isLastTable = IsLast();

		// Snapping set to true makes DOTween round the tweened values to integers. The callbacks
		// run only after the tween completes.
		transform.DOLocalMove(assumed, dur, true).OnComplete(()=>{
			if (!isSpawner && _tableChanged != null) {
				_tableChanged(table);
			}
		});
	}

	protected PokerTable FindClosestTable()
	{
		float min = float.MaxValue;
		PokerTable closest = null;

		// Closest means the smallest squared distance to the spawner; on a tie, the earlier table
		// in the list wins.
		foreach (PokerTable table in _tables) {
			if (!table) continue;
			
			Vector3 clause = table.transform.position - pokerSpawner.transform.position;
			if (clause.sqrMagnitude < min) {
				min = clause.sqrMagnitude;
				closest = table;
			}
		}
        DebugLog.Print("focused : " + closest);
		return closest;
	}

	/// <summary>
	/// Steps delta slots at a time, skipping null slots, and returns null when stepping runs off
	/// either end of the list.
	/// </summary>
	protected PokerTable FindTable(PokerTable table, int delta) {
		int seed = 0;

		for (int i = 0; i < _tables.Count; i++) {
			if (_tables[i] != null) seed++;
			
			if (_tables[i] == table) {
				try {
					if (seed == 1 && delta < 0) return null;//check overflow
					while (_tables[i + delta] == null) {
						i += delta;//ignore null
					}
					return _tables[i + delta];
				}
				catch (ArgumentOutOfRangeException) {//overflow
					return null;
				}
				catch (IndexOutOfRangeException) {//null
					return null;
				}
			}
		}
		
		return null;
	}
	
	public void AdjustFocus(Vector2 dir, Vector2 force) {
		
		PokerTable focus = null;
		// Moves to a neighbour when the flick value is non-zero, or when the whole swipe is longer
		// than the threshold. A rightward swipe (positive force) goes to the previous table. If
		// there is no neighbour, the closest table is used.
		if (!dir.x.Equals(0) || dir.x.Equals(0) && force.sqrMagnitude > _dragThreshold * _dragThreshold) {
			focus = FindTable(_focusedTable, force.x > 0 ? -1 : 1);
			if (focus) {
				SetFocus(focus);
				return;
			}
		} 
		
		focus = FindClosestTable();
		SetFocus(focus);
	}
	/// <summary>
	///  현재 오픈된 테이블의 수 
	/// </summary>
	public int GetOpenTableCount() {
		List<PokerTable> openedTables = _tables.FindAll(t => t != null);
		return openedTables.Count;
	}
}
