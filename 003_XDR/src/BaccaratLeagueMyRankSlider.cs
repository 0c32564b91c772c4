/*
 * Forwards two calls to the My League tab: the first runs InitMyRank, and the second runs
 * MoveMyRank.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaccaratLeagueMyRankSlider : MonoBehaviour
{
    [SerializeField]
    private BaccaratLeagueInfoTabMyLeague _tabMyLeague;

    public void OnMyRankEffect01Start()
    {
        _tabMyLeague.InitMyRank();
    }

    public void OnMyRankEffect01End()
    {
        DebugLog.Print("OnMyRankEffect01End");
        _tabMyLeague.MoveMyRank();
    }
}
