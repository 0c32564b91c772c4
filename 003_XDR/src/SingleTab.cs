/*
 * Drives one tab in a strip of table tabs, tied to a table slot through _ordinal as an index into
 * the spawner's tables. Setting state runs the matching handler, which stores the new state, then
 * recolors the label and any shown cards. Mini cards are drawn from the shared flyweight pool,
 * parented under thumbnail slots, and returned by ReleaseCards. The label sprite shows the seat
 * status, and Awake starts the tab empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class SingleTab : MonoBehaviour {

	[SerializeField]
	protected MultiTab _multiTab;
	[SerializeField]
	protected Image _sprite;
	[SerializeField]
	protected Image _actionMark; //Action
	
	[SerializeField]
	protected Image _stateLabel; //Open,Reserved
	public Image stateLabel { get { return _stateLabel; } }

	[SerializeField]
	protected Image _glow;
	
	[SerializeField]
	List<Sprite> _sprites = new List<Sprite>();
	
	[SerializeField]
	protected Transform[] _thumbnails;
	List<Card> _cards = new List<Card>();
	public Flyweights flyweights { get { return PokerSpawner.flyweights; } }
	
	[SerializeField]
	int _ordinal;
	public int ordinal { get { return _ordinal; } }
	/// <summary>
	/// No bounds check: _ordinal must be a valid index into the spawner's tables.
	/// </summary>
	public bool hasTable { get { return pokerSpawner.tables[_ordinal] != null; } }
	public PokerTable table { get { return pokerSpawner.tables[_ordinal]; } }
	/// <summary>
	/// Yields 0 when this slot has no table.
	/// </summary>
	public long roomNo { get { return table ? table.roomNo : 0; } }
	
	protected PokerSpawner pokerSpawner { get { return PokerSpawner.instance; } }
	
	[SerializeField]
	protected State _state;

	void OnDestroy(){
		CancelInvoke ();
	}
	
	public enum State {
		Empty = 0,
		Selected = 1,
		Occupied = 2
	}
	
	private static Color[] _labelColors = new Color[]{new Color(0f, 0.6117647f, 0.07843138f),Color.white };

	/// <summary>
	/// Selected gives white; Empty and Occupied both give the green color.
	/// </summary>
	protected Color labelColor { get { return _labelColors[_state == State.Selected ? 1 : 0]; } }
	
	public bool isEmpty { get { return _state == State.Empty; } }
	public State state {
		get {
			return _state;
		}
		// Each handler assigns _state before labelColor is read, so the color matches the new
		// state.
		set {
			switch (value) {
			case State.Empty:
				OnEmpty();
				SetLabelColor(labelColor);
				break;
			case State.Selected:
				OnSelected();
				SetLabelColor(labelColor);
				break;
			case State.Occupied: 
				OnOccupied();
				SetLabelColor(labelColor);
				break;
			default: break;
			}
		}
	}
	
	void SetLabelColor(Color c) {
		_stateLabel.color = c;
		
		foreach (Card card in _cards) {
			if (card) card.Color = c;
		}
	}
	
	/// <summary>
	/// A slot already in the list is reused, or refilled from the pool if its entry is null; a slot
	/// past the end gets a newly acquired CardMini.
	/// </summary>
	Card GetCard(int i) {
		Image card = null;
		if (_cards.Count > i) {
			card = _cards[i] == null ? flyweights.Acquire(Boxer.CardMini).image : _cards[i].Image;
			_cards[i] = card.gameObject.GetComponent<Card>();
		} else {
			card = (Image)flyweights.Acquire(Boxer.CardMini);
			
			if (_cards.Count <= i) {
				while (_cards.Count <= i) {
					_cards.Add(card.gameObject.GetComponent<Card>());
				}
			} else {
				_cards [i] = card.gameObject.GetComponent<Card>();
			}
		}
		
		return card.gameObject.GetComponent<Card>();
	}
	
	protected void OnSelected() {
		_state = State.Selected;
	}
	protected void OnOccupied() {
		_state = State.Occupied;
	}
	
	public void OnSpawn(PokerTable table) {
	
		_multiTab.ChangeSelectedTab(this);
		
		// Unsubscribing here means only the first spawn after registration selects this tab.
		pokerSpawner.RemoveTableSpawnedDelegate(OnSpawn);
	}
	public void OnFocus(PokerTable table) {
		_multiTab.ChangeSelectedTab(this);
	}
	
	protected int animIndex
    {
        get
        {
            // KR yields 1; every other country code yields 0.
            switch(GlobalData.CountryCode)
            {
                case "KR":
                    return 1;
                default:
                    return 0;
            }
        }
    }
	
	protected void OnEmpty() {
		_actionMark.gameObject.SetActive (false);
		
		_state = State.Empty;
		_stateLabel.gameObject.SetActive(true);
		// Sprite indices used here: 0 empty, 1 reserved, 2 fold, 3 ready, 4 sitting out, so
		// _sprites needs at least five entries.
		_stateLabel.sprite = _sprites[0]; 
		_stateLabel.color = labelColor;
		
		ReleaseCards();
	}
	
	public void Fold() {
		ReleaseCards();
		
		_stateLabel.sprite = _sprites [2];
	}
	public void Reserve() {
		ReleaseCards();
		_stateLabel.sprite = _sprites[1];
	}
	public void SittingOut() {
		ReleaseCards();
		_stateLabel.sprite = _sprites[4];
	}
	public void Ready() {
		ReleaseCards();
		_stateLabel.sprite = _sprites[3];
	}
	
	public void ReleaseCards() {
		// With no cards the label keeps its current enabled state.
		if (_cards.Count == 0) return;
		
		foreach (Card card in _cards) {
			card.Color = Color.white;
			flyweights.Release(card);
		}
		
		_cards.Clear();
		
		// Shows the label again, since SetCard and PeekCard hide it while cards are shown.
		_stateLabel.enabled = true;
	}
	
	public void Awake() {
	    OnEmpty();
	}
	
	public void OnTapped() {
		
		
		if(!hasTable){
			Button button = GetComponent<Button>();
			// With no table in this slot yet, the tab's button is handed to WaitForResponse with
			// 0.5 seconds before the tab is selected.
			this.WaitForResponse(button, 0.5f);
		}
		
		_multiTab.ChangeSelectedTab(this);
        
	}
	
	public void PeekCard(List<int> ranks) {
		if (ranks == null || ranks.Count == 0) return;
		
		PeekCard(ranks.ToArray());
	}
	public void SetCard(List<int> ranks_)
	{
		// A null list throws here, and _thumbnails needs one entry per rank.
		int[] ranks = ranks_.ToArray ();
		
		for (int i=0;i<ranks.Length;++i) {
			Card card = GetCard(i);
			card.Set(ranks[i]);
			
			card.transform.SetParent(_thumbnails[i]);
			card.transform.localPosition = Vector3.zero;
			card.Color = labelColor;
		}
		_stateLabel.enabled = false;
	}
	/// <summary>
	/// Same card placement as SetCard, plus a deal sound and a glow flash.
	/// </summary>
	public void PeekCard(params int[] ranks) {
		for (int i=0;i<ranks.Length;++i) {
			Card card = GetCard(i);
			card.Set(ranks[i]);
		
			card.transform.SetParent(_thumbnails[i]);
			card.transform.localPosition = Vector3.zero;
			card.Color = labelColor;
		}
		
		Speaker.instance.Play(SoundTag.fx_Deal_First_Hand_Card_Button_Multi);

		//Flash Effect
		_glow.color = new Color (1,1,1,0);
		// The glow fades in to half alpha over 0.16 seconds and is activated when that tween
		// starts.
		_glow.DOColor (new Color (1, 1, 1, 0.5f), 0.16f).OnStart (() => {
			_glow.gameObject.SetActive (true);
		});

		_glow.color = new Color (1, 1, 1, 0.5f);
		// A second tween fades it out over 0.43 seconds after a 0.8 second delay, then deactivates
		// it.
		_glow.DOColor (new Color (1, 1, 1, 0), 0.43f).SetDelay (0.8f).OnComplete (() => {
			_glow.gameObject.SetActive (false);
		});

		_stateLabel.enabled = false;
	}
	
	/// <summary>
	/// Write-only; shows or hides the action mark.
	/// </summary>
	public bool hasTurn {
		set {
			_actionMark.gameObject.SetActive (value);
		}
	}
	
	internal void Empty(PokerTable table) {
		// Clearing is done by the multi-tab, keyed by this tab's ordinal.
		_multiTab.Empty(ordinal);
	}
}
