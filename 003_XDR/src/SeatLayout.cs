/*
 * Places one seat position on a poker table. The table registers itself through OnTable, and
 * Allocate later builds the seat from one of the table's two seat prefabs. Allocate picks the
 * prefab by handedness, names the seat after this layout, gives it the emoticon offset and lets it
 * arrange itself against this layout. OnOpened creates the seat on first use. Occupy and Nullify
 * hide or show the open button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SeatLayout : MonoBehaviour {
	
	[SerializeField]
	private bool _leftHanded;
	[SerializeField]
	private Seat _seatPrefab;
	[SerializeField]
	private Seat _seat;

	[SerializeField]
	protected Seat.RankAlignment _rankAlignment;
	[SerializeField]
	protected Seat.RankBackAlignment _rankBackAlignment;
	[SerializeField]
	private Transform _chips;

	private PokerTable _table;
	
	public Seat seat { get { return _seat; } }
	public Seat.RankAlignment rankAlignment { get { return _rankAlignment; } }
	public Seat.RankBackAlignment rankBackAlignment { get { return _rankBackAlignment; } }
	public Transform chips { get { return _chips; } }
	public PokerTable table { get { return _table; } private set { _table = value; } }

    [SerializeField]
	private Button _openButton;
	public Button openButton { get { return _openButton; } }

	[SerializeField]
	private Transform _bettedMoney;
	public Transform bettedMoney{ get{ return _bettedMoney; } }

	[SerializeField]
	private Transform _dealerButton;
	public Transform dealerButton { get { return _dealerButton; } }

	public GameObject _emoticonPos; 

	public void OnTable(PokerTable table) {
		_table = table;
	}

	public Seat Allocate() {
		// Index 1 is the left-handed prefab and 0 the other; OnTable must have run first, or table
		// is null here.
		_seatPrefab = table.seatPrefabs[_leftHanded ? 1 : 0];

		_seat = Instantiate(_seatPrefab) as Seat;
		_seat.name = this.name;

		// Reads the emoticon anchor's local position, so _emoticonPos must be assigned in the
		// scene.
		_seat._emoticonPunchPos = _emoticonPos.transform.localPosition;
		_seat.Arrange(this);

		return _seat;
	}

	public void OnOpened() {
		// Only the first call builds a seat; later calls reuse the one already stored.
		if (!_seat) {
			Allocate();
		}

		// DontRequireReceiver means a seat without an OnOpened handler raises no error.
		_seat.SendMessage("OnOpened", SendMessageOptions.DontRequireReceiver);
	}

	public void ShowOpenButton(bool bShow)
	{
		if (_openButton != null) {
			BoxCollider col = _openButton.gameObject.GetComponent<BoxCollider>();
			if( col )
				col.size = bShow ? new Vector3(104f, 166f, 0) : Vector3.zero;

			// Only the children are toggled, so the button object itself stays active.
			for (int i=0; i<_openButton.transform.childCount; ++i) {
				Transform btn = _openButton.transform.GetChild(i);
				btn.gameObject.SetActive(bShow);
			}
		}
	}

	internal void Occupy() {
		ShowOpenButton(false);
	}

	internal void Nullify() {
		// The open button comes back only while the table is in stand-up mode.
		if (table.isStandUp) {
			ShowOpenButton(true);
		}
	}

}
