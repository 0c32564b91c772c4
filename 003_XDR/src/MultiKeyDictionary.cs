/*
 * A two-level dictionary keyed first by T1, then by T2. Reading this[key1] stores an empty inner
 * dictionary when key1 is missing, so a lookup never returns null. The two-key ContainsKey checks
 * without adding anything.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3>
    : Dictionary<T1, Dictionary<T2, T3>>
{

    public MultiKeyDictionary()
    {
    }

    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            if (!ContainsKey(key))
            {
                Add(key, new Dictionary<T2, T3>());
            }

            Dictionary<T2, T3> value;
            TryGetValue(key, out value);
            return value;
        }
    }

    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> value;
        TryGetValue(key1, out value);
        if (value == null)
            return false;

        return value.ContainsKey(key2);
    }
}
