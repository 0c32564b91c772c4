/*
 * Baccarat record panel that adds nothing to RecordBase; its Init only calls the base.
 */
using UnityEngine;

public class RecordBaccarat : RecordBase
{
    public override void Init()
    {
        base.Init();
    }
}
