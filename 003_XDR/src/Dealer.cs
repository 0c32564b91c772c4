/*
 * Animates the poker table's community cards and thrown cards, using Card objects drawn from the
 * PokerSpawner pool and returning them when done. ThrowCard flies a temporary card between two
 * local points and releases it on arrival. Flop, Turn and River queue task objects on the table;
 * each task drives a chain of tweens and moves to its next stage by reassigning _proceed. These
 * tasks and SetSharedCards all write into the five-slot _sharedCards list, laid out from path[1]
 * in 96-unit steps, so those slots are the state every routine shares. After a hand, the darken
 * and brighten methods mark the ranked cards with marker objects, and ReleaseSharedCards returns
 * every card and hides every marker.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Welratra;
using UnityEngine.UI;

public class Dealer : MonoBehaviour {
  #region PathMember
  [SerializeField]
  protected PokerTable _table;
  public PokerTable table { get { return _table; } }
  #endregion
  #region Constant
  /// <summary>
  /// Height in local units that Upward and Downward shift a card away from the row height
  /// path[1].y.
  /// </summary>
  public const float ALTITUDE = 5f;
  #endregion
  #region FlyWeights

  /// <summary>
  /// Pool shared with PokerSpawner; cards taken here are returned through Release, either when a
  /// throw lands or in ReleaseSharedCards.
  /// </summary>
  protected static Flyweights flyweights { get { return PokerSpawner.flyweights; } }
  /// <summary>
  /// Static so the nested task classes can call it. A pooled object may come back with an earlier
  /// rotation or tint, so both are reset before its Card component is returned.
  /// </summary>
  protected static Card AcquireCard() {
    Image t = (Image)flyweights.Acquire(Boxer.Card);
    t.transform.localRotation = Quaternion.identity;

    if (t.color != Color.white) t.color = Color.white;

    return t.gameObject.GetComponent<Card>();
  }
  private void ReleaseCard(Card c) {
    flyweights.Release(c);
  }
  #endregion
  #region ThrowingCard
  /// <summary>
  /// The public overloads fill in defaults: begin is the dealer's transform.position when omitted,
  /// and the duration is 0.07 s.
  /// </summary>
  public void ThrowCard(Vector3 begin, Vector3 dest) {
    ThrowCard(begin,dest, null);
  }
  public void ThrowCard(Vector3 dest, System.Action end, float dur) {
    ThrowCard(transform.position, dest, end, dur);
  }
  public void ThrowCard(Vector3 dest) {
    ThrowCard(transform.position, dest, null);
  }
  public void ThrowCard(Vector3 begin, Vector3 dest, System.Action end) {
    ThrowCard(begin, dest, end, 0.07f);
  }
  /// <summary>
  /// Acquires a card, shows frame 0 and moves it in the dealer's local space from begin to dest
  /// over dur seconds, snapping to whole units. On arrival the card is reset and returned to the
  /// pool before end runs, so end must not use the card.
  /// </summary>
  private void ThrowCard(Vector3 begin, Vector3 dest, System.Action end, float dur) {
    Card card = AcquireCard();
    card.transform.SetParent(transform);
    card.Set(0);
    card.transform.localPosition = begin;
    card.transform.localScale = Vector3.one;

    card.transform
      .DOLocalMove(dest, dur, true)
      .OnComplete(() => {
        // Unity's object check skips the release if the card was destroyed in flight; end still
        // runs either way.
        if (card) {
          card.transform.localScale = Vector3.one;
          ReleaseCard(card);
        }

        if (end != null) end();
    });

    // Fades alpha to zero over 0.25 s starting dur - 0.3 s after the throw; with dur 0.5 the fade
    // runs from 0.2 s to 0.45 s. Afterwards the tint is set back to white so the pooled card is
    // not reused transparent.
    card.Image.color = Color.white;
    card.Image.DOColor(new Color(1f, 1f, 1f, 0f), 0.25f)
      .SetDelay(dur - 0.3f)
      .OnComplete(() => { if(card)card.Color = Color.white; });
  }
  #endregion
  #region SharedCards

  /// <summary>
  /// _path[0] is where dealt community cards start, and _path[1] is the position of slot 0; slot i
  /// sits 96 units to its right in x.
  /// </summary>
  [SerializeField]
  private Vector3[] _path = new Vector3[] { Vector3.zero, Vector3.zero };
  [SerializeField]
  private List<Card> _sharedCards = new List<Card> { null, null, null, null, null };

  /// <summary>
  /// One marker per slot, attached by BrightenRankCard. It is indexed by slot, so it needs an entry
  /// for every slot that can hold a matching card.
  /// </summary>
  [SerializeField]
  private List<RectTransform> _rankingCardWhile = new List<RectTransform>();
  /// <summary>
  /// One marker per slot, attached by Brighten to each card it lights up; also indexed by slot.
  /// </summary>
  [SerializeField]
  private List<RectTransform> _rankingCardResult = new List<RectTransform>();

  /// <summary>
  /// Converts each _CARD to a frame number with Card.ToFrame, then lays the cards out with the int
  /// overload.
  /// </summary>
  public void SetSharedCards(List<_CARD> cards) {
    SetSharedCards(cards.ConvertAll<int>((_CARD c) => Card.ToFrame(c)));
  }

  /// <summary>
  /// Places cards at once, without animation, writing only min(ranks.Count, 5) slots and reusing
  /// any card already in a slot. Slot i goes 96*i right of path[1] and i lower in z, so with
  /// path[1] = (0,0,0) slot 3 lands at (288, 0, -3). Extra ranks are ignored, and slots past
  /// ranks.Count keep what they held.
  /// </summary>
  public void SetSharedCards(List<int> ranks) {
    Vector3 pos = path[1];

    for (int i = 0,j=Mathf.Min(ranks.Count,_sharedCards.Count); i < j; i++) {
      Card c = _sharedCards[i] ?? AcquireCard();
      c.Set(ranks[i]);

      c.transform.SetParent(transform);
      c.transform.localScale = Vector3.one;
      c.transform.localPosition = new Vector3(pos.x + 96 * i, pos.y, pos.z - i);
      _sharedCards[i] = c;
    }
  }
  #endregion
  #region FlopCards
  /// <summary>
  /// Deals the flop. The three cards fly stacked from _begin to slot 0, the third is revealed with
  /// a zoom, and then the other two are revealed and all three spread to their own slots.
  /// _animCount counts running tweens, rising when one starts and falling when it completes, and it
  /// gates each stage.
  /// </summary>
  public class FlopCards : PokerTable.Task {
    public const int CARDCOUNT = 3;
    public int[] _numbers;
    public Vector3[] _destinations;
    public Vector3 _begin;
    /// <summary>
    /// Set to the dealer's shared slot list, so the dealt cards stay in slots 0–2 after the task
    /// ends.
    /// </summary>
    public List<Card> _cards;

    int _animCount = 0;

    public FlopCards()
    {
    }
    public override void Process() {
      Speaker.instance.Play(SoundTag.fx_Deal_Community_Card);
      // Tween delays of 0, 0.1 and 0.2 s stagger the three cards.
      for (int o = 0; o < CARDCOUNT; o++) {
        if(_cards[o]==null)_cards[o] = AcquireCard();

        Card card = _cards[o];
        card.Set(0);
        card.transform.SetParent(table.dealer.transform);
        card.transform.localPosition = _begin;
        card.transform.localScale = new Vector3(.7f, .7f, 1f);

        // Every card targets slot 0's x and y but keeps its own slot's z, so the stack has the
        // same depth order as the final row.
        Vector3 dest = _destinations[0];
        dest.z = _destinations[o].z;

        card.transform.DOLocalMove(dest, 0.2f, true)
          .SetDelay(o * 0.1f)
          .OnStart(() => {
            _animCount++;
          })
          .OnComplete(() => {
            // Only the last card to land moves the task on to OpenCards.
            if (--_animCount == 0) _proceed = OpenCards;
          });
        _cards[o] = card;
      }
      // This assignment runs before any tween finishes, so the later assignment of OpenCards from
      // the completion callback is not overwritten.
      _proceed = DoNothing;
    }
    /// <summary>
    /// Reveals slot 2 first and zooms it from 0.7 to 1.1 over 0.3 s. Only after that are slots 0
    /// and 1 given their values and set straight to 1.1, and 0.1 s later the row spreads.
    /// </summary>
    public void OpenCards() {
      Card third = _cards[2];
      third.Set(this._numbers[2]);
      third.transform.localScale = new Vector3(.7f, .7f, 1f);

      third.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f)
          .OnComplete(()=> {
          _cards[0].Set(this._numbers[0]);
          _cards[1].Set(this._numbers[1]);

          _cards[0].transform.localScale = new Vector3(1.1f, 1.1f);
          _cards[1].transform.localScale = new Vector3(1.1f, 1.1f);

          WaitTimer(0.1f, SpreadCards);
          });
      _proceed = DoNothing;
    }
    /// <summary>
    /// Each card moves to its own destination over 0.3 s. Move delays are 0.2, 0.1 and 0 s for
    /// cards 0, 1 and 2, so the rightmost card leaves first, while the scale back to 1 uses the
    /// reverse delays of 0, 0.1 and 0.2 s.
    /// </summary>
    public void SpreadCards() {
      for (int o = 0; o < CARDCOUNT; o++) {
        var card = _cards[o];
        card.transform.DOLocalMove(_destinations[o], 0.3f, true)
          .SetDelay(0.1f * (2 - o))
          .OnStart(() => {
            _animCount++;
          })
          .OnComplete(() => {
            _animCount--;
          });

        card.transform.DOScale(Vector3.one, 0.3f)
          .SetDelay(0.1f * o)
          .OnStart(() => {
            _animCount++;
          })
          .OnComplete(() => {
            _animCount--;
          });
      }
      WaitTimer(0.2f,WaitCompletion);
    }
    /// <summary>
    /// Removes the task only if no spread tween is running at the moment of the check.
    /// </summary>
    public void WaitCompletion() {
      if (_animCount == 0) Remove();
    }
  }

  /// <summary>
  /// Alternative flop. Card 0 appears in slot 0 and turns over: its width shrinks to zero, its
  /// value switches, and it widens back. Cards 1 and 2 are then stacked on it with their values
  /// showing and spread to their slots. _destinations needs three entries.
  /// </summary>
  public class FlopCards2 : PokerTable.Task {
    public const int CARDCOUNT = 3;
    public int[] _numbers;
    public Vector3[] _destinations;
    public Vector3 _begin;
    public List<Card> _cards;

    int _animCount = 0;

    public FlopCards2() {
    }
    public override void Process() {
      Speaker.instance.Play(SoundTag.fx_Deal_Community_Card);
      // Reuses the card already in slot 0, or takes one from the pool, and stores it back into the
      // slot.
      var card = ((_cards[0] = _cards[0] ?? AcquireCard()));

      card.transform.SetParent(table.dealer.transform);
      card.transform.localPosition = _destinations[0];
      card.Set(0);
      card.transform.localScale = Vector3.one;

      card.transform.DOScale(new Vector3(0f, 1f, 1f), 0.1f)
        .OnComplete(() => {
        _cards[0].Set( _numbers[0]);
        // Width is forced to zero again so the widening tween starts from an edge-on card.
        card.transform.localScale = new Vector3( 0f, 1f, 1f);
        card.transform.DOScale(Vector3.one, 0.2f)
            .OnStart(() => {
              _cards[0] = card;
            })
            .OnComplete(()=> {
              MoveFlopCards();
            });
        
      });
      _proceed = DoNothing;
    }
    protected void MoveFlopCards() {
      // Fills slots 1 and 2, gives them their values and stacks them exactly on slot 0, from where
      // SpreadCards fans them out.
      for (int o = 1,j=3; o < j; o++) {
        Card c = (_cards[o] = _cards[o] ?? AcquireCard());
        c.Set(_numbers[o]);
        c.transform.SetParent(table.dealer.transform);
        c.transform.localScale = Vector3.one;
        c.transform.localRotation = Quaternion.identity;

        c.transform.localPosition = _destinations[0];
      }

      // SpreadCards runs at the task's next processing step, not from inside the tween callback.
      _proceed = ()=> {
        SpreadCards();
      };
    }
    /// <summary>
    /// Uses the same stagger as FlopCards.SpreadCards: moves are delayed 0.2, 0.1 and 0 s and scale
    /// tweens 0, 0.1 and 0.2 s for cards 0–2.
    /// </summary>
    public void SpreadCards() {
      for (int o = 0;o<CARDCOUNT; o++) {
        var card = _cards[o];
        card.transform.DOLocalMove(_destinations[o], 0.3f, true)
          .SetDelay(0.1f * (2 - o))
          .OnStart(()=> {
            _animCount++;
            })
          .OnComplete(()=> {
          _animCount--;
            });

        card.transform.DOScale(Vector3.one, 0.3f)
          .SetDelay(0.1f*o)
          .OnStart(() => {
            _animCount++;
          })
          .OnComplete(()=> {
          _animCount--;
        });
      }
      WaitTimer(0.2f, WaitCompletion);
    }
    public void WaitCompletion() {
      if (_animCount == 0)Remove();
    }
  }
  #endregion
  #region TurnAndRiver
  /// <summary>
  /// Deals one card into slot _index. It flies from _begin to _dest at 0.7 scale over 0.2 s and
  /// waits 0.3 s. It then shows _number while zooming to 1.1, waits 0.1 s, and shrinks back to 1
  /// before the task removes itself from the table.
  /// </summary>
  public class TurnAndRiver : PokerTable.Task {
    public List<Card> _cards;
    public int _index;
    public int _number;
    public Vector3 _begin;
    public Vector3 _dest;


    public TurnAndRiver() {
    }
    public override void Process() {
      Speaker.instance.Play(SoundTag.fx_Deal_Community_Card);
      if (_cards[_index] == null)_cards[_index] = AcquireCard();
      
      Card card = _cards[_index];
      // Ends the task at once if the slot's card is null or destroyed.
      if (!card) {
        Remove();
        return;
      }
      card.Set( 0);
      card.transform.SetParent(table.dealer.transform);
      card.transform.localScale = new Vector3(.7f, .7f);
      card.transform.localPosition = _begin;

      card.transform.DOLocalMove(_dest, 0.2f, true)
        .OnComplete(()=> {
          WaitTimer(0.3f, SpreadCard);
        });
      _proceed = DoNothing;
    }
    public void SpreadCard() {
      Card card = _cards[_index];
      // If the card was destroyed in the meantime, no further stage starts.
      if (card) {
        card.Set( _number);
        card.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f)
          .OnComplete(()=> {
            WaitTimer(0.1f, RestoreScale);
          });
        _proceed = DoNothing;
      }
    }
    public void RestoreScale() {
      Card card = _cards[_index];
      if (card) {
        card.transform.DOScale(Vector3.one, 0.3f)
          .OnComplete(()=> { table.RemoveTask(this); });
        _proceed = DoNothing;
      }
    }
  }
  /// <summary>
  /// Instant turn or river: the card is placed in slot _index already showing _number. It pops to
  /// 1.25 scale over 0.03 s and back to 1 over 0.11 s, and then the task removes itself.
  /// </summary>
  public class TurnAndRiver2 : PokerTable.Task {
    public List<Card> _cards;
    public int _index;
    public int _number;
    public Vector3 _begin;
    public Vector3 _dest;
    public TurnAndRiver2() {
    }
    public override void Process() {
      Speaker.instance.Play(SoundTag.fx_Deal_Community_Card);
      if (_cards[_index] == null)_cards[_index] = AcquireCard();

      Card card = _cards[_index];
      if (!card) {
        Remove();
        return;
      }
      card.Set(_number);
      card.transform.SetParent(table.dealer.transform);
      card.transform.localScale = Vector3.one;
      card.transform.localPosition = _dest;
      card.transform.localScale = Vector3.one;
      card.transform.DOScale(new Vector3(1.25f, 1.25f, 1f), 0.03f)
        .OnComplete(()=> {
          card.transform.DOScale(Vector3.one, 0.11f)
            .OnComplete(()=> {
              Remove();
            });
        });
        
      _proceed = DoNothing;
    }
  }

  #endregion
  #region Progress Card Color

  /// <summary>
  /// Returns the live slot list, not a copy, so changes made through it are seen by the tasks and
  /// by the release code.
  /// </summary>
  public List<Card> sharedCards { get { return _sharedCards; } }

  /// <summary>
  /// Queues the turn into slot 3, travelling from path[0] to path[1] shifted 96*3 = 288 units in x.
  /// </summary>
  public void Turn(int number) {
    TurnAndRiver ogj = new TurnAndRiver();
    ogj._cards = _sharedCards;
    ogj._index = 3;
    ogj._begin = path[0];
    ogj._dest = path[1];
    ogj._dest.x += 96 * ogj._index;
    ogj._number = number;
    table.AddTask(ogj);
  }
  /// <summary>
  /// Queues the river into slot 4, 384 units right of path[1].
  /// </summary>
  public void River(int number) {
    TurnAndRiver ogj = new TurnAndRiver();
    ogj._cards = _sharedCards;
    ogj._index = 4;
    ogj._begin = path[0];
    ogj._dest = path[1];
    ogj._dest.x += 96 * ogj._index;
    ogj._number = number;
    table.AddTask(ogj);
  }
  /// <summary>
  /// Queues the flop with values x, y and z for slots 0–2. Destinations step 96 in x and -1 in z,
  /// matching the layout in SetSharedCards.
  /// </summary>
  public void Flop(int x, int y, int z) {
    FlopCards mfk = new FlopCards();
    mfk._cards = _sharedCards;
    mfk._begin = path[0];
    mfk._numbers = new int[] { x, y, z };
    Vector3 pos = path[1];
    mfk._destinations = new Vector3[] {
      pos,
      new Vector3(pos.x + 96,pos.y, pos.z - 1),
      new Vector3(pos.x + 96 * 2, pos.y, pos.z - 2) };

    table.AddTask(mfk);
  }

  public Vector3[] path { get { return _path; } }


  /// <summary>
  /// Set on quit so that OnDisable leaves the pool alone during shutdown.
  /// </summary>
  private bool _applicationQuit;
  
  protected void OnApplicationQuit() {
    _applicationQuit = true;
  }
  /// <summary>
  /// Returns the cards when the dealer is disabled, except while quitting or when the pool's object
  /// is inactive in the hierarchy.
  /// </summary>
  protected virtual void OnDisable() {
    if (!_applicationQuit && flyweights.gameObject.activeInHierarchy)
      ReleaseSharedCards();

  }
  #region Extra Color Displaying
  /// <summary>
  /// Sets every present shared card to 30% alpha; Brighten restores the cards that belong to the
  /// result.
  /// </summary>
  public void DarkenCards() {
    foreach (var c in _sharedCards) {
      if (c) {
        c.Color = new Color(1f, 1f, 1f, 0.3f);
      }
    }
  }

  /// <summary>
  /// Removes from the list each rank that lit up a card, and o-- keeps the index on the element
  /// that slid into the freed place. With [5, 9] and only 5 matching, 5 is removed, o returns to 0,
  /// and 9 is checked next. Ranks that matched nothing stay in the list.
  /// </summary>
  internal void Brighten(List<int> cards) {
    for (int o = 0; o < cards.Count; o++) {
      if (Brighten(cards[o]))
        cards.RemoveAt((o--));
    }
  }

  /// <summary>
  /// Lights only the first slot whose card has rank c and is not already white, raises it with
  /// Upward and attaches that slot's result marker. Returns false when no such card exists. Because
  /// a lit card is white, a duplicate rank can light a second card on a second call.
  /// </summary>
  public bool Brighten(int c) {
    if (_sharedCards == null) return false;
    for (int o = 0; o < _sharedCards.Count; o++) {
      if (_sharedCards[o]&& _sharedCards[o].rank == c&& _sharedCards[o].Color!=Color.white) {
        _sharedCards[o].Color = Color.white;
        Upward(_sharedCards[o]);

        _rankingCardResult[o].transform.SetParent(_sharedCards[o].transform);
        _rankingCardResult[o].transform.localPosition = Vector3.zero;
        _rankingCardResult[o].gameObject.SetActive(true);

        return true;
      }
    }

    return false;
  }
  /// <summary>
  /// First parents all in-progress markers back to the dealer and hides them, so only cards
  /// matching the current ranks end up marked. The break marks each slot at most once.
  /// </summary>
  public void BrightenRankCard(List<int> ranks) {
    if (_sharedCards == null) return;

    for (int i = 0; i < _rankingCardWhile.Count; i++) {
      _rankingCardWhile[i].transform.SetParent(transform);
      _rankingCardWhile[i].gameObject.SetActive(false);
    }

    for (int o= 0; o < _sharedCards.Count;o++) {
      for (int k = 0; k < ranks.Count; k++) {
        if (_sharedCards[o] && _sharedCards[o].rank == ranks[k]) {
          _rankingCardWhile[o].transform.SetParent(_sharedCards[o].transform);
          _rankingCardWhile[o].transform.localPosition = Vector3.zero;
          _rankingCardWhile[o].gameObject.SetActive(true);

          break;
        }
      }
    }
  }
  #endregion

  #region Animation
  /// <summary>
  /// The target y is rebuilt from path[1].y instead of the current y, so repeated calls do not
  /// stack: the card always goes to the row height plus ALTITUDE.
  /// </summary>
  public void Upward(Card c) {
    Vector3 pos = c.transform.localPosition;
    pos.y = path[1].y;
    c.transform.DOLocalMove(pos + new Vector3(0f, ALTITUDE, 0f), .3f, true);

  }

  /// <summary>
  /// Likewise targets the row height minus ALTITUDE, not the row height itself.
  /// </summary>
  public void Downward(Card c) {
    Vector3 pos = c.transform.localPosition;
    pos.y = path[1].y;
    c.transform.DOLocalMove(pos - new Vector3(0f, ALTITUDE, 0f), .3f, true);
  }

  /// <summary>
  /// Hides every marker, parenting it back to the dealer only while the dealer is active in the
  /// hierarchy. Then each shared card has its color, scale and rotation reset, its slot cleared and
  /// the card returned to the pool. Empty slots are skipped, so a second call releases nothing.
  /// </summary>
  public void ReleaseSharedCards() {
    for (int idx = 0, j = _rankingCardResult.Count; idx < j; idx++) {
      if (gameObject.activeSelf && gameObject.activeInHierarchy) {
        _rankingCardResult[idx].transform.SetParent(transform);
      }
      _rankingCardResult[idx].gameObject.SetActive(false);
    }
    for (int idx = 0, j = _rankingCardWhile.Count; idx < j; idx++) {
      if (gameObject.activeSelf && gameObject.activeInHierarchy) {
        _rankingCardWhile[idx].transform.SetParent(transform);
      }
      _rankingCardWhile[idx].gameObject.SetActive(false);

    }

    for (int i = 0; i < _sharedCards.Count; i++) {
      Card card = _sharedCards[i];
      if (!card) {
        continue;
      }
      card.Color = Color.white;
      card.transform.localScale = Vector3.one;
      card.transform.localRotation = Quaternion.identity;
      _sharedCards[i] = null;
      flyweights.Release(card);
    }
  }

  #endregion
  #endregion
  #region Gizmo
  /// <summary>
  /// Draws the deal path from path[0] to path[1] in world space while the dealer is selected in the
  /// editor.
  /// </summary>
  protected void OnDrawGizmosSelected() {
    Gizmos.color = Color.green;
    Gizmos.DrawLine(transform.TransformPoint(_path[0]), transform.TransformPoint(_path[1]));
  }
  #endregion
}
