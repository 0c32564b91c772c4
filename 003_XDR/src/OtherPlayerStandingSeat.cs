/*
 * Hands out standing-player objects from a pool, activating each one and returning its
 * BaccaratPlayer component.
 */
using UnityEngine;

using UnityEngine.UI;

public class OtherPlayerStandingSeat : MonoBehaviour {
    [SerializeField] private ObjectPool _StandingPlayerPool;

    public ScrollRect _scrollRect = null;
    public RectTransform _scrollPanel = null;


    public BaccaratPlayer AddPlayer(int SitNo)
    {
        GameObject newGo = _StandingPlayerPool.GetPooledObject();
        newGo.SetActive(true);

        BaccaratPlayer player = newGo.GetComponent<BaccaratPlayer>();

        return player;
    }
}
