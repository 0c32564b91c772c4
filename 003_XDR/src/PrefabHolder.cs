/*
 * On Awake, clones each configured prefab under _parent at its stored local position, keeping the
 * source name. Then, by reflection, it puts each clone into every instance field of _parent,
 * public or private, whose type accepts it. Finally it removes itself.
 */
using System.Reflection;
using UnityEngine;

public class PrefabHolder : MonoBehaviour {
  [System.Serializable]
  public class Prefab {
    public MonoBehaviour script;
    public Vector3 position;
    public MonoBehaviour Instantiate(MonoBehaviour parent) {
      MonoBehaviour newScript = Object.Instantiate(script);
      newScript.name = script.name;
      newScript.transform.SetParent(parent.transform);
      newScript.transform.localPosition = position;
      return newScript;
    }
  }
  [SerializeField] private Prefab[] _prefabs;
  public Prefab[] prefabs { get { return _prefabs; } }

  public MonoBehaviour _parent;

  void Awake() {
    FieldInfo[] fields = _parent.GetType().GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
    foreach(Prefab prefab in prefabs) {
      MonoBehaviour newScript = prefab.Instantiate(_parent);
      foreach(FieldInfo field in fields) {
        // Only fields that are still null are filled, so when two prefabs fit one field, the
        // earlier array entry keeps it.
        if(field.FieldType.IsInstanceOfType(newScript) && field.GetValue(_parent) == null)
          field.SetValue(_parent, newScript);
      }
    }
    // Only this component is destroyed; the clones and the GameObject remain.
    Destroy(this);
  }
}
