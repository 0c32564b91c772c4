/*
 * Pools instances of the prefab templates set on this component, keyed by template index. A
 * preparation coroutine pre-creates each template's initialSize instances over several frames,
 * deactivates them, then runs the completed callback. Acquire takes an idle instance or
 * instantiates a new one, activates it and records it as busy under its GameObject hash; the
 * lifetime overloads also start a coroutine that releases it later. Release finds the template
 * index by name or takes it as given, moves the object from busy to idle, stops any pending
 * lifetime coroutine and deactivates it, or destroys it when the idle list is already over
 * capacity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class Flyweights : MonoBehaviour {
  /// <summary>
  /// Defaults for each Template: three instances made up front, and an idle-list capacity of seven.
  /// </summary>
  private const int INITIAL_SIZE = 3;
  private const int DEFAULT_CAPA = 7;

  // Don't create more than 1 GameObjects per frame.
  public int _ctorPerFrame = 1;
 
  public bool started {
    get {
      return _started;
    }
  }

  /// <summary>
  /// Called by the preparation coroutine once all templates are filled, so it must be assigned
  /// before that; assigning replaces any earlier callback.
  /// </summary>
  public Action completed {
    set {
      _completed = value;
    }
  }

  /// <summary>
  /// Indexes _templates by the enum value, so the enum order must match the template array.
  /// </summary>
  public string GetName(Boxer type) {
    return _templates[(int)type].gameObject.name;
  }

  public Fly Acquire(Boxer sort) {
    return Acquire((int) sort);
  }

  /// <summary>
  /// The copied name matters because Release(GameObject) finds the template index by name.
  /// </summary>
  private Fly AllocateSingleFly(int sort) {
    var fly = new Fly();
    var tp = _templates[sort];
    fly.go = Instantiate(tp.gameObject) as GameObject;
    fly.go.name = tp.gameObject.name;
    fly.go.transform.SetParent(transform);
    return fly;
  }

  public Fly Acquire(int sort) {
    List<Fly> _;
    // Pops from the front of the idle list and instantiates when it is empty; entries whose
    // GameObject was destroyed elsewhere test as null and are skipped, so the loop runs until it
    // holds a live object.
    if (_idleEffects.TryGetValue(sort, out _)) {
      Fly obj;
      while (true) {
        if (_.Count == 0) {
          obj = AllocateSingleFly(sort);
        } else {
          obj = _[0];
          _.RemoveAt(0);
        }

        if (obj.go == null) {
          continue;
        }
        
        _AddToBusyList(sort, obj);
        obj.go.SetActive(true);
        return obj;
      }
    } else {
      // Reached when no idle list exists yet for this index, for example before preparation
      // reaches it; a list is created so later releases of this kind have a place to go.
      DebugLog.Warning("sort does not exist. : " + sort + ", count : " + _idleEffects.Count);
      var obj = AllocateSingleFly(sort);
      _ = new List<Fly>();
      _idleEffects.Add(sort, _);
      _AddToBusyList(sort, obj);
      obj.go.SetActive(true);
      return obj;
    }
  }

  public GameObject Acquire(Boxer sort, float lifetime) {
    GameObject go = Acquire(sort);
    // Stored under the GameObject hash so that releasing the object earlier can stop this
    // coroutine.
    _lifetimes[go.GetHashCode()] = StartCoroutine(_TrackLifetime(go, lifetime));
    return go;
  }

  public GameObject Acquire(int sort, float lifetime) {
    GameObject go = Acquire(sort);
    _lifetimes[go.GetHashCode()] = StartCoroutine(_TrackLifetime(go, lifetime));
    return go;
  }

  /// <summary>
  /// Waits the lifetime and stops if the object was destroyed. If the object has an Animation, it
  /// waits while the object stays active and the animation plays, then releases it.
  /// </summary>
  IEnumerator _TrackLifetime(GameObject go, float lifetime) {
    yield return new WaitForSeconds(lifetime);
    if (!go) yield break;
    var anim = go.GetComponent<Animation>();
    if (anim != null) {
      while (go.activeInHierarchy && anim.isPlaying) {
        yield return null;
      }
    }
    Release(go);
  }

  /// <summary>
  /// Busy objects are keyed by GameObject hash. When a kind has no busy table yet and its template
  /// capacity is zero or less, the object is not tracked, so a later release finds no busy table
  /// and destroys it.
  /// </summary>
  private void _AddToBusyList(int sort, GameObject go) {
    Dictionary<int, GameObject> _;
    if (_busyEffects.TryGetValue(sort, out _)) {
      if (_ == null) {
        _ = new Dictionary<int, GameObject>();
        _busyEffects[sort] = _;
      }

      _[go.GetHashCode()] = go;
    } else {
      if (_templates[sort].capacity > 0) {
        _ = new Dictionary<int, GameObject>();
        _[go.GetHashCode()] = go;
        _busyEffects.Add(sort, _);
      } else {
        DebugLog.Warning("sort : " + sort + ", fly : " + go.name);
      }
    }
  }

  /// <summary>
  /// Only children active in the hierarchy are released; inactive ones are treated as already idle.
  /// </summary>
  public void ReleaseAll() {
    foreach (Transform child in transform) {
      if (!child.gameObject.activeInHierarchy) continue;
      Release(child);
    }
  }

  /// <summary>
  /// Uses the given template index directly instead of looking it up by name.
  /// </summary>
  public bool Release(Component co, int sort) {
    if (co == null) return false;
    return _TransitIdleState(sort, new Fly(co.gameObject));
  }

  public bool Release(Component co) {
    if (co == null) return false;
    return Release(co.gameObject);
  }

  /// <summary>
  /// Matches the first template whose GameObject name equals this object's name; an object with any
  /// other name matches nothing and false is returned without changes.
  /// </summary>
  public bool Release(GameObject go) {
    var goName = go.name;
    for (var loop = 0; loop < _templates.Length; loop++) {
      var tp = _templates[loop];
      if (tp == null || tp.gameObject == null || tp.gameObject.name != goName) {
        continue;
      }
      
      return _TransitIdleState(loop, new Fly(go));
    }
    return false;
  }

  /// <summary>
  /// Moves one object from the busy table of this index to its idle list, or destroys it when it
  /// cannot be pooled.
  /// </summary>
  private bool _TransitIdleState(int sort, Fly fly) {
    Dictionary<int, GameObject> _;
    // With no busy table for this index the object is destroyed rather than pooled.
    if (!_busyEffects.TryGetValue(sort, out _)) {
      DebugLog.Warning("unable to find in busy effects : " + sort);
      Destroy(fly.go);
      return false;
    }
    if (_ == null) {
      DebugLog.Error("busyobjects == null");
      _ = new Dictionary<int, GameObject>();
      _busyEffects[sort] = _;
    }
    
    // Leaving the busy table also cancels any lifetime coroutine, so that coroutine cannot release
    // the object a second time.
    if (_.ContainsKey(fly.go.GetHashCode())) {
      _.Remove(fly.go.GetHashCode());
      Coroutine pending;
      if (_lifetimes.TryGetValue(fly.go.GetHashCode(), out pending)) {
        _lifetimes.Remove(fly.go.GetHashCode());
        if (pending != null) StopCoroutine(pending);
      }
    } else {
      List<Fly> col;
    // Releasing an object that is already idle is refused and leaves the pool unchanged.
    if (_idleEffects.TryGetValue(sort, out col) && col.Contains(fly)) {
        DebugLog.Warning("already released. [" + fly.go.name + "]" + fly.go.GetHashCode());
        return false;
      } else {
        DebugLog.Error("unable to find in busy objects : " + fly.go.name + ", HashCode : " + fly.go.GetHashCode());
        return false;
      }
    }
    
    List<Fly> idleEffects;
    if (!_idleEffects.TryGetValue(sort, out idleEffects)) {
      DebugLog.Error("unable to find in idle effects : " + sort);
      return false;
    }
    // The check runs before adding. With capacity 7, a release at count 7 is added (count 8), and
    // the next release finds 8 > 7 and destroys its object.
    if (idleEffects.Count > _templates[sort].capacity) {
      Destroy(fly.go);
      return true;
    }
    
    if (!fly.go) {
      return true;
    }
    
    // Reparents to the pool only when the current parent is missing or active; an object under an
    // inactive parent keeps that parent.
    if (fly.go.transform.parent == null || (fly.go.transform.parent && fly.go.transform.parent.gameObject.activeInHierarchy)) {
      fly.go.transform.SetParent(transform);
    }
    fly.go.SetActive(false);
    idleEffects.Add(fly);
    return true;
  }

  public void Prepare() {
    StartCoroutine(_Prepare());
  }

  public virtual void Start() {
    Prepare();
  }

  /// <summary>
  /// Counts idle objects only; busy ones are not included.
  /// </summary>
  public int CountOf(int sort) {
    List<Fly> list;
    if (_idleEffects.TryGetValue(sort, out list)) {
      return list.Count;
    }
    return 0;
  }

  /// <summary>
  /// Fills each template's idle list across frames, then runs the completed callback and marks the
  /// pool started.
  /// </summary>
  private IEnumerator _Prepare() {
    var loop = 0;
    foreach (var template in _templates) {
      // Null template slots still advance the index, keeping list keys aligned with _templates.
      if (template == null) {
        loop++;
        continue;
      }
      List<Fly> list;
      if (!_idleEffects.TryGetValue(loop, out list)) {
        list = new List<Fly>();
        _idleEffects.Add(loop, list);
      }
      // Only the shortfall is created, so calling Prepare again tops a list up; zero or a negative
      // value creates nothing.
      var initSize = template.initialSize - list.Count;
      // 실제 Instantiate 할 GameObject를 전달 받고, 생성된 GameObject를 반환하는 대리자
      var factoryMethod = new Func<GameObject, GameObject>(go => Instantiate(go) as GameObject);
      var hidden= new Vector3(1000f, 0f, 0f);
      for (var i = 0; i < initSize; ++i) {
        var go = factoryMethod(template.gameObject);
        if (go == null) {
          DebugLog.Error("go == null : " + template.gameObject.name);
          continue;
        }
        
        // Shifted 1000 on x before and again after reparenting, 2000 in total, while the object is
        // still active.
        go.transform.position += hidden;
        go.name = template.gameObject.name;
        go.transform.SetParent(transform);
        go.transform.position += hidden;
        
        list.Add(new Fly(go));
        // Yields after the first object and after every _ctorPerFrame-th one; with 3, that is
        // after objects 0, 3 and 6. _ctorPerFrame is a divisor, so it must not be zero.
        if (i % _ctorPerFrame == 0) {
          yield return null;
        }
      }

      // After one more frame, every entry in this kind's idle list is deactivated, including
      // entries that were there before.
      yield return null;
      foreach (var fly in list) {
        fly.go.SetActive(false);
      }
      
      ++loop;
      yield return null;
    }
    
    // The callback runs before started reports true.
    _completed();
    _started = true;
  }
  
  private bool _started;
  
  [Serializable]
  protected class Template {
    public GameObject gameObject;
    public int initialSize = INITIAL_SIZE;
    public int capacity = DEFAULT_CAPA;
  }

  [SerializeField]
  protected Template[] _templates;
  
  [SerializeField]
  protected bool forStatistics;

  /// <summary>
  /// SortedList<KeyType, ListType>.
  /// list<Fly> : idle objects.
  /// Dictionary<int, GameObject> : busy objects。
  /// int : gameObject.GetHashCode()。
  /// GameObject : Object that holded by Fly.
  /// </summary>
  private SortedList<int, List<Fly>> _idleEffects = new SortedList<int, List<Fly>>();
  /// <summary>
  /// Per template index: the acquired objects keyed by GameObject hash; entries are removed on
  /// release.
  /// </summary>
  private SortedList<int, Dictionary<int, GameObject>> _busyEffects = new SortedList<int, Dictionary<int, GameObject>>();

  private Action _completed = () => { };

  /// <summary>
  /// Pending lifetime coroutines keyed by GameObject hash; removed and stopped on release.
  /// </summary>
  private Dictionary<int, Coroutine> _lifetimes = new Dictionary<int, Coroutine>();
}
