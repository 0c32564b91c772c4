/*
 * Draws a baccarat history as five roads (bead plate, big road and three derived roads) from a
 * sequence of round results, and shows round, win, tie and pair totals beneath them. Results
 * arrive either as a full replay through SetScoreBoard, which clears everything first, or one at a
 * time through AddScore, and both go through InsertScore. Each road keeps its own integer grid and
 * a cursor at its last filled cell. It places a pooled item at grid position times item size, and
 * widens and shifts its pool container once a column passes the visible width. The derived roads
 * read only bigRoadRealScore, the tie-free big road, so InsertBigRoad must run before them for
 * every non-tie result.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Collections;
using System;

public class PopupScoreboard : MonoBehaviour
{
    /// <summary>
    /// Room targeted by the join button; 0 makes OnClickJoin ask for a new room instead of joining
    /// an existing one.
    /// </summary>
    private long roomNo;

    /// <summary>
    /// Values are stored as ints in every grid, so 0 doubles as an empty cell and values above 1
    /// mean a Player or Banker win; the derived roads reuse 2 and 3 as their two kinds of mark.
    /// </summary>
    public enum ResultType
    {
        None = 0,
        Tie,
        Player,
        Banker,
    }

    public enum ScoreType
    {
        BeadPlate = 0,
        BigRoad,
        BigEyeBoy,
        SmallRoad,
        CockRoachPig
    }

    /// <summary>
    /// Cap on results kept: InsertScore drops anything past 104, and every grid is sized from this
    /// and rowCount.
    /// </summary>
    int maxScoreCount = 104;
    int rowCount = 6;
    /// <summary>
    /// Columns that fit the visible area per road; the current*Column fields below start equal to
    /// these and grow by one each time an item lands in the first column past them.
    /// </summary>
    int viewableBigRoadColumn = 25;
    int viewableBeadPlateColumn = 12;
    int viewableBigEyeBoyColumn = 36;
    int viewableSmallRoadColumn = 36;
    int viewableCockRoachPigColumn = 36;

    int currentBigRoadColumn = 25;
    int currentBeadPlateColumn = 12;
    int currentBigEyeBoyColumn = 36;
    int currentSmallRoadColumn = 36;
    int currentCockRoachPigColumn = 36;

    /// <summary>
    /// Pixel step per cell; SetItemPosition multiplies grid coordinates by these, and the widening
    /// code adds exactly one of them per extra column.
    /// </summary>
    float bigRoadItemSize = 39f;
    float beadPlateItemSize = 39f;
    float bigEyeBoyItemSize = 13f;
    float smallRoadItemSize = 13f;
    float cockRoachPigItemSize = 13f;

    public ObjectPool bigRoadPool;
    public ObjectPool beadPlatePool;
    public ObjectPool bigEyeBoyPool;
    public ObjectPool smallRoadPool;
    public ObjectPool cockRoachPigPool;

    public Text[] _bottomText;

    List<GameObject>[] lstScoreItem;
    /// <summary>
    /// Raw results in arrival order; its count is both the cap check in InsertScore and the bead
    /// plate cell index.
    /// </summary>
    private List<int> lstBeadPlateScore = new List<int>();
    /// <summary>
    /// Big road as displayed, indexed [column, row] in a 6-row grid, with ties taking their own
    /// cells and streaks turning right when a column is blocked.
    /// </summary>
    private int[,] bigRoadCoordScore;
    /// <summary>
    /// Big road without ties and without the 6-row limit: the first index is the streak number and
    /// the second the position within it, so a 10-long streak fills [k,0] to [k,9]. It is 104 by
    /// 104 because one streak could hold every result.
    /// </summary>
    private int[,] bigRoadRealScore;
    /// <summary>
    /// Derived road grids, 104 columns by 6 rows, holding 2 or 3 in each filled cell.
    /// </summary>
    private int[,] bigEyeBoyScore;
    private int[,] smallRoadScore;
    private int[,] cockRoachPigScore;

    private int _playerCount = 0;
    private int _bankerCount = 0;
    private int _tieCount = 0;
    private int _playerPairCount = 0;
    private int _bankerPairCount = 0;
    private int _roundCount = 0;

    /// <summary>
    /// Last non-tie result of the current big road streak, carried across ties so that Player, Tie,
    /// Banker still opens a new column; Tie means no win seen yet and None means just reset after a
    /// column change.
    /// </summary>
    ResultType _lineResult = ResultType.Tie;
    public Toggle autoOpenBtn;
    public GameObject joinBtn;

    /// <summary>
    /// Cursors at the last filled cell of each grid; x of -1 means the grid is empty, which the
    /// position methods treat as "place at (0,0)".
    /// </summary>
    ScoreCoord curBigRoadScoreShowCoord = new ScoreCoord(-1, -1);
    ScoreCoord curBigRoadScoreRealCoord = new ScoreCoord(-1, -1);
    ScoreCoord curBigEyeBoyScoreCoord = new ScoreCoord(-1, -1);
    ScoreCoord curSmallRoadScoreCoord = new ScoreCoord(-1, -1);
    ScoreCoord curCockRoachScoreCoord = new ScoreCoord(-1, -1);

    private void Awake()
    {
        // The listener is attached before isOn is set, so loading the saved flag fires
        // OnClickAutoOpen when it differs from the toggle's current state, which writes the same
        // flag back.
        autoOpenBtn.onValueChanged.AddListener(this.OnClickAutoOpen);
        autoOpenBtn.isOn = GlobalData.AutoOpenScoreBoard;

        // The grids must exist before Start calls Show and before any score is inserted.
        bigRoadCoordScore = new int[maxScoreCount, rowCount];
        bigRoadRealScore = new int[maxScoreCount, maxScoreCount];
        bigEyeBoyScore = new int[maxScoreCount, rowCount];
        smallRoadScore = new int[maxScoreCount, rowCount];
        cockRoachPigScore = new int[maxScoreCount, rowCount];

        currentBigRoadColumn = viewableBigRoadColumn;
        currentBeadPlateColumn = viewableBeadPlateColumn;
        currentBigEyeBoyColumn = viewableBigEyeBoyColumn;
        currentSmallRoadColumn = viewableSmallRoadColumn;
        currentCockRoachPigColumn = viewableCockRoachPigColumn;
    }

    void Start()
    {
        this.Show();
    }

    /// <summary>
    /// Hides the board through PopupManager five seconds after being started, but only while
    /// auto-open is enabled.
    /// </summary>
    private IEnumerator AutoClose()
    {
        yield return new WaitForSeconds(5f);
        if (GlobalData.AutoOpenScoreBoard)
        {
            PopupManager.instance.ShowBaccaratScoreBoard(false, true);
        }
    }

    /// <summary>
    /// Only refreshes the totals; grid items are placed as results are inserted.
    /// </summary>
    public void Show()
    {
        this.ShowBottomText();
    }

    public void OnClickClose()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // A visible join button marks lobby mode (set in SetScoreBoard), where the popup just
        // deactivates itself; in a game room it is hidden through PopupManager instead.
        if (joinBtn.activeSelf)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            PopupManager.instance.ShowBaccaratScoreBoard(false, true);
        }
    }

    public void OnClickJoin()
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);

        // Blocks the join when chips are below the normal minimum, or on a VIP table below the VIP
        // minimum; the dialog's first button opens the shop and the second only dismisses it.
        if (GlobalData.Chips < GlobalData.BaccaratNormalStakeInfo.minChip || ((BaccaratTableList.instance.tableType == BaccaratTableList.TABLE_TYPE.VIP) && GlobalData.Chips < GlobalData.BaccaratVIPStakeInfo.minChip))
        {
            DebugLog.Print("Not enough money : " + GlobalData.Chips);
            PopupManager.instance.OpenSystemPopup(SystemPopupType.Confirm, string.Empty, LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_TEXT"), new string[2] { LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_BUYCHIP"), LanguagePack.GetMultiLingualText("BACCARAT_LOBBY_LACKCHIP_OK") }, new Action[2] { delegate
            {
                PopupManager.instance.OpenPopup(PopupType.ShopPopup);
            }, null });
            this.OnClickClose();
            return;
        }

        XR_Req_JoinRoom_C2R_1 msg = new XR_Req_JoinRoom_C2R_1();
        msg.roomID.type = 5;
        msg.roomID.subType = 1;
        // roomNo 0 means no specific room, so the request asks for one to be created instead of
        // joined.
        msg.roomID.roomNo = (roomNo == 0) ? 0 : roomNo;
        msg.create = (roomNo == 0) ? true : false;

        XXP_BACCARAT_JoinRoom_C2R_1 xxpMsg = new XXP_BACCARAT_JoinRoom_C2R_1();
        xxpMsg.type = (int)BaccaratTableList.instance.tableType;
        xxpMsg.joinType = 0;

        NetController.Instance.Send(msg, xxpMsg);
        // The loading overlay is shown right after sending; this class never hides it.
        PopupManager.instance.ShowLoading(true);
    }

    public void OnClickAutoOpen(bool tf)
    {
        Speaker.instance.Play(SoundTag.btn_lobby_common_btn_press);
        // Stored globally, so AutoClose and later boards read the same setting.
        GlobalData.AutoOpenScoreBoard = tf;
    }

    public void SetScoreBoard(long roomNo, List<_BACCARAT_RESULT> result, bool isGameRoom = false)
    {
        // Clearing runs first because it zeroes roomNo; assigning roomNo afterwards keeps the new
        // value.
        this.ClearScoreBoard();
        this.roomNo = roomNo;
        DebugLog.Print("PopupScoreboard.SetScoreBoard - roomNo : " + roomNo);

        // Game-room boards show the auto-open toggle and lobby boards the join button, whose
        // active state OnClickClose later checks to tell the modes apart.
        if(isGameRoom)
        {
            autoOpenBtn.gameObject.SetActive(true);
            joinBtn.gameObject.SetActive(false);
        }
        else
        {
            autoOpenBtn.gameObject.SetActive(false);
            joinBtn.gameObject.SetActive(true);
        }

        // Replays history in order; results past 104 are dropped by InsertScore with a warning.
        for (int i = 0; i < result.Count; i++)
        {
            this.InsertScore((ResultType)result[i].winner, result[i].handRank, result[i].pair);
        }

        this.ShowBottomText();

    }

    /// <summary>
    /// Appends one result to the current board without clearing, then refreshes the totals.
    /// </summary>
    public void AddScore(_BACCARAT_RESULT score)
    {
        this.InsertScore((ResultType)score.winner, score.handRank, score.pair);
        this.ShowBottomText();
    }

    /// <summary>
    /// Bead plate and big road take every result, while the derived roads take only Player or
    /// Banker wins, since ties never move curBigRoadScoreRealCoord. Order matters: InsertBigRoad
    /// updates that cursor, which the derived road methods then read.
    /// </summary>
    void InsertScore(ResultType result, int number, int pairType = 0)
    {
        if (lstBeadPlateScore.Count >= maxScoreCount)
        {
            DebugLog.Warning("[InsertScore] Over max score count. result : " + (int)result);
            return;
        }

        this.InsertBeadPlate(result, number, pairType);
        this.InsertBigRoad(result, number, pairType);

        if (result != ResultType.Tie)
        {
            this.InsertBigEyeBoy();
            this.InsertSmallRoad();
            this.InsertCockRoachPig();
        }

    }

    void InsertBeadPlate(ResultType result, int number, int pairType = 0)
    {
        lstBeadPlateScore.Add((int)result);

        var obj = beadPlatePool.GetPooledObject();
        obj.SetActive(true);

        this._roundCount++;
        this._tieCount = (result == ResultType.Tie) ? this._tieCount + 1 : this._tieCount;
        this._playerCount = (result == ResultType.Player) ? this._playerCount + 1 : this._playerCount;
        this._bankerCount = (result == ResultType.Banker) ? this._bankerCount + 1 : this._bankerCount;
        // pairType 1 counts a player pair, 2 a banker pair, 3 both and 0 neither.
        this._playerPairCount = (pairType == 1 || pairType == 3) ? this._playerPairCount + 1 : this._playerPairCount;
        this._bankerPairCount = (pairType == 2 || pairType == 3) ? this._bankerPairCount + 1 : this._bankerPairCount;

        // Fills top to bottom, then left to right: the 7th result has index 6, giving column 1,
        // row 0.
        this.SetItemPosition(obj, (lstBeadPlateScore.Count - 1) / rowCount, (lstBeadPlateScore.Count - 1) % rowCount, beadPlateItemSize);

        // When a result lands in the first column past the visible ones (column 12 at first,
        // reached by the 73rd result), the container grows by one cell and moves left by one cell
        // so the newest column stays in view; the counter then waits for the next column.
        if ((lstBeadPlateScore.Count - 1) / rowCount == currentBeadPlateColumn)
        {
            var p = beadPlatePool.gameObject.GetComponent<RectTransform>();
            p.sizeDelta = new Vector2(p.sizeDelta.x + beadPlateItemSize, p.sizeDelta.y);
            p.Translate(-beadPlateItemSize, 0, 0);
            currentBeadPlateColumn++;
        }

        var item = obj.GetComponent<PopupScoreBoardItem>();
        item.SetItem((int)ScoreType.BeadPlate, number, (int)result, pairType);
    }

    void InsertBigRoad(ResultType result, int number, int pairType = 0)
    {
        GameObject obj = null;

        obj = bigRoadPool.GetPooledObject();

        obj.SetActive(true);

        // The cursor is advanced by ref and the new cell written into bigRoadCoordScore before the
        // item is positioned.
        this.GetNextBigRoadPos(result, ref curBigRoadScoreShowCoord);
        this.SetItemPosition(obj, curBigRoadScoreShowCoord.x, curBigRoadScoreShowCoord.y, bigRoadItemSize);

        // Same widening rule as the bead plate, keyed to the big road's display column.
        if (curBigRoadScoreShowCoord.x == currentBigRoadColumn)
        {
            var p = bigRoadPool.gameObject.GetComponent<RectTransform>();
            p.sizeDelta = new Vector2(p.sizeDelta.x + bigRoadItemSize, p.sizeDelta.y);
            p.Translate(-bigRoadItemSize, 0, 0);
            currentBigRoadColumn++;
        }

        var item = obj.GetComponent<PopupScoreBoardItem>();
        item.SetItem((int)ScoreType.BigRoad, number, (int)result, pairType);
    }

    /// <summary>
    /// Compares the current streak with the one before it in bigRoadRealScore, where x is the
    /// streak index and y the depth within it. It starts only once the second streak has a second
    /// entry or a third streak exists.
    /// </summary>
    void InsertBigEyeBoy()
    {
        int totalRowIndex = curBigRoadScoreRealCoord.x;
        int totalColIndex = curBigRoadScoreRealCoord.y;

        int result = 0;
        int result2 = 0;

        if (bigRoadRealScore[1, 1] > 0 || totalRowIndex > 1)
        {
            ScoreCoord bigRoadScoreCoord = new ScoreCoord(maxScoreCount, maxScoreCount);

            // A streak that has just begun is judged by whether the two preceding streaks are
            // equally long: lengths 3 and 3 give 3, lengths 3 and 2 give 2.
            if (totalColIndex == 0)
            {
                result = this.GetDepthByRow(totalRowIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetDepthByRow(totalRowIndex - 2, bigRoadScoreCoord, ref bigRoadRealScore);

            }
            else
            {
                // Otherwise it reads the previous streak at the same depth and one above: with a
                // previous streak of length 2, depth 1 finds two filled cells and gives 3, depth 2
                // finds one empty and one filled and gives 2, and depth 3 finds two empty cells
                // and gives 3 again.
                result = this.GetValueByCoord(totalRowIndex - 1, totalColIndex, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetValueByCoord(totalRowIndex - 1, totalColIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result = (result == 0) ? 0 : result;
                result2 = (result2 == 0) ? 0 : result2;
            }

            // The stored mark is 3 when the two compared values match and 2 otherwise.
            this.SetOtherScore((ResultType)((result == result2) ? 3 : 2), ScoreType.BigEyeBoy);
        }

    }

    /// <summary>
    /// Same comparison as InsertBigEyeBoy, one streak further back: it starts at the third streak's
    /// second entry or a fourth streak, compares streaks x-1 and x-3 for a new streak, and reads
    /// streak x-2 for a continuing one.
    /// </summary>
    void InsertSmallRoad()
    {

        int totalRowIndex = curBigRoadScoreRealCoord.x;
        int totalColIndex = curBigRoadScoreRealCoord.y;

        int result = 0;
        int result2 = 0;

        if (bigRoadRealScore[2, 1] > 0 || totalRowIndex > 2)
        {
            ScoreCoord bigRoadScoreCoord = new ScoreCoord(maxScoreCount, maxScoreCount);

            if (totalColIndex == 0)
            {
                result = this.GetDepthByRow(totalRowIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetDepthByRow(totalRowIndex - 3, bigRoadScoreCoord, ref bigRoadRealScore);
            }
            else
            {
                result = this.GetValueByCoord(totalRowIndex - 2, totalColIndex, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetValueByCoord(totalRowIndex - 2, totalColIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result = (result == 0) ? 0 : result;
                result2 = (result2 == 0) ? 0 : result2;
            }

            this.SetOtherScore((ResultType)((result == result2) ? 3 : 2), ScoreType.SmallRoad);
        }
    }

    /// <summary>
    /// Same again with a gap of three: it starts at the fourth streak's second entry or a fifth
    /// streak, compares x-1 with x-4, or reads streak x-3.
    /// </summary>
    void InsertCockRoachPig()
    {
        int totalRowIndex = curBigRoadScoreRealCoord.x;
        int totalColIndex = curBigRoadScoreRealCoord.y;

        int result = 0;
        int result2 = 0;

        if (bigRoadRealScore[3, 1] > 0 || totalRowIndex > 3)
        {
            ScoreCoord bigRoadScoreCoord = new ScoreCoord(maxScoreCount, maxScoreCount);

            if (totalColIndex == 0)
            {
                result = this.GetDepthByRow(totalRowIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetDepthByRow(totalRowIndex - 4, bigRoadScoreCoord, ref bigRoadRealScore);
            }
            else
            {
                result = this.GetValueByCoord(totalRowIndex - 3, totalColIndex, bigRoadScoreCoord, ref bigRoadRealScore);
                result2 = this.GetValueByCoord(totalRowIndex - 3, totalColIndex - 1, bigRoadScoreCoord, ref bigRoadRealScore);
                result = (result == 0) ? 0 : result;
                result2 = (result2 == 0) ? 0 : result2;
            }

            this.SetOtherScore((ResultType)((result == result2) ? 3 : 2), ScoreType.CockRoachPig);
        }
    }

    /// <summary>
    /// Places one derived road mark: it advances that road's cursor through GetNextOtherPos,
    /// positions the pooled item, widens the container as the other roads do, and hands the road
    /// index 0, 1 or 2 and the mark value to the item.
    /// </summary>
    void SetOtherScore(ResultType result, ScoreType type)
    {
        GameObject obj = null;
        int objType = 0;

        if (type == ScoreType.BigEyeBoy)
        {
            obj = bigEyeBoyPool.GetPooledObject();
            obj.SetActive(true);

            this.GetNextOtherPos(ref bigEyeBoyScore, result, new ScoreCoord(maxScoreCount, rowCount), ref curBigEyeBoyScoreCoord);
            this.SetItemPosition(obj, curBigEyeBoyScoreCoord.x, curBigEyeBoyScoreCoord.y, bigEyeBoyItemSize);

            if (curBigEyeBoyScoreCoord.x == currentBigEyeBoyColumn)
            {
                var p = bigEyeBoyPool.gameObject.GetComponent<RectTransform>();
                p.sizeDelta = new Vector2(p.sizeDelta.x + bigEyeBoyItemSize, p.sizeDelta.y);
                p.Translate(-bigEyeBoyItemSize, 0, 0);
                currentBigEyeBoyColumn++;
            }

            objType = 0;
        }
        else if (type == ScoreType.SmallRoad)
        {
            obj = smallRoadPool.GetPooledObject();
            obj.SetActive(true);

            this.GetNextOtherPos(ref smallRoadScore, result, new ScoreCoord(maxScoreCount, rowCount), ref curSmallRoadScoreCoord);
            this.SetItemPosition(obj, curSmallRoadScoreCoord.x, curSmallRoadScoreCoord.y, smallRoadItemSize);

            if (curSmallRoadScoreCoord.x == currentSmallRoadColumn)
            {
                var p = smallRoadPool.gameObject.GetComponent<RectTransform>();
                p.sizeDelta = new Vector2(p.sizeDelta.x + smallRoadItemSize, p.sizeDelta.y);
                p.Translate(-smallRoadItemSize, 0, 0);
                currentSmallRoadColumn++;
            }

            objType = 1;
        }
        else if (type == ScoreType.CockRoachPig)
        {
            obj = cockRoachPigPool.GetPooledObject();
            obj.SetActive(true);

            this.GetNextOtherPos(ref cockRoachPigScore, result, new ScoreCoord(maxScoreCount, rowCount), ref curCockRoachScoreCoord);
            this.SetItemPosition(obj, curCockRoachScoreCoord.x, curCockRoachScoreCoord.y, cockRoachPigItemSize);

            if (curCockRoachScoreCoord.x == currentCockRoachPigColumn)
            {
                var p = cockRoachPigPool.gameObject.GetComponent<RectTransform>();
                p.sizeDelta = new Vector2(p.sizeDelta.x + cockRoachPigItemSize, p.sizeDelta.y);
                p.Translate(-cockRoachPigItemSize, 0, 0);
                currentCockRoachPigColumn++;
            }

            objType = 2;
        }

        var item = obj.GetComponent<PopupScoreBoardItem>();
        item.SetItem(objType, (int)result);
    }

    /// <summary>
    /// Counts first-index entries that hold any positive value among their first rowCount slots;
    /// Length / rowCount gives the first dimension only for grids whose second dimension is
    /// rowCount.
    /// </summary>
    int GetRowEnableRowCount(ref int[,] srcArray)
    {
        int result = 0;
        for (int row = 0; row < srcArray.Length / rowCount; row++)
        {
            for (int col = 0; col < rowCount; col++)
            {
                if (srcArray[row, col] > 0)
                {
                    result++;
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Sets the container width to one cell per occupied column, but only when more columns are
    /// occupied than maxCount.
    /// </summary>
    void CheckScrollWidth(GameObject obj, ref int[,] srcArray, int maxCount, float addWidth)
    {
        var result = this.GetRowEnableRowCount(ref srcArray);

        if (result > maxCount)
        {
            this.SetSrcollWidth(obj, addWidth * result);
        }
    }

    void SetSrcollWidth(GameObject obj, float width)
    {
        var rt = obj.GetComponent<RectTransform>();

        rt.sizeDelta = new Vector2(width, rt.sizeDelta.y);
    }

    /// <summary>
    /// Flattens a grid coordinate column by column: (2, 3) with MaxY 6 gives 15.
    /// </summary>
    int GetIndexByCoord(int x, int y, int MaxY)
    {
        return (x * MaxY) + y;
    }

    /// <summary>
    /// Column maps to +x and row to -y, so rows run downward from the container's origin.
    /// </summary>
    void SetItemPosition(GameObject obj, int x, int y, float itemSize)
    {
        var rt = obj.GetComponent<RectTransform>();

        rt.localPosition = new Vector3(x * itemSize, -(y * itemSize), 0);
    }

    /// <summary>
    /// Undoes the widening done during inserts: a big road counter at 27 against 25 viewable gives
    /// 2 columns, removing 78.
    /// </summary>
    void ShrinkPoolWidth(ObjectPool pool, int grownColumns, float itemSize)
    {
        var p = pool.gameObject.GetComponent<RectTransform>();
        p.sizeDelta = new Vector2(p.sizeDelta.x - grownColumns * itemSize, p.sizeDelta.y);
    }

    /// <summary>
    /// Resets the view and every grid, cursor and count, so a new history can be replayed from
    /// nothing.
    /// </summary>
    void ClearScoreBoard()
    {
        this.roomNo = 0;
        bigRoadPool.ClearAllPooledObjects(false);
        beadPlatePool.ClearAllPooledObjects(false);
        bigEyeBoyPool.ClearAllPooledObjects(false);
        smallRoadPool.ClearAllPooledObjects(false);
        cockRoachPigPool.ClearAllPooledObjects(false);

        // Zeroing localPosition reverses the leftward Translate calls made while widening.
        bigRoadPool.transform.localPosition = Vector3.zero;
        beadPlatePool.transform.localPosition = Vector3.zero;
        bigEyeBoyPool.transform.localPosition = Vector3.zero;
        smallRoadPool.transform.localPosition = Vector3.zero;
        cockRoachPigPool.transform.localPosition = Vector3.zero;

        // Must run before the current*Column fields are reset below, because their difference from
        // the viewable counts is the amount to shrink.
        this.ShrinkPoolWidth(bigRoadPool, currentBigRoadColumn - viewableBigRoadColumn, bigRoadItemSize);
        this.ShrinkPoolWidth(beadPlatePool, currentBeadPlateColumn - viewableBeadPlateColumn, beadPlateItemSize);
        this.ShrinkPoolWidth(bigEyeBoyPool, currentBigEyeBoyColumn - viewableBigEyeBoyColumn, bigEyeBoyItemSize);
        this.ShrinkPoolWidth(smallRoadPool, currentSmallRoadColumn - viewableSmallRoadColumn, smallRoadItemSize);
        this.ShrinkPoolWidth(cockRoachPigPool, currentCockRoachPigColumn - viewableCockRoachPigColumn, cockRoachPigItemSize);

        currentBigRoadColumn = viewableBigRoadColumn;
        currentBeadPlateColumn = viewableBeadPlateColumn;
        currentBigEyeBoyColumn = viewableBigEyeBoyColumn;
        currentSmallRoadColumn = viewableSmallRoadColumn;
        currentCockRoachPigColumn = viewableCockRoachPigColumn;

        if (bigRoadCoordScore != null)
            Array.Clear(bigRoadCoordScore, 0, bigRoadCoordScore.Length);

        if (bigRoadRealScore != null)
            Array.Clear(bigRoadRealScore, 0, bigRoadRealScore.Length);

        if (bigEyeBoyScore != null)
            Array.Clear(bigEyeBoyScore, 0, bigEyeBoyScore.Length);

        if (smallRoadScore != null)
            Array.Clear(smallRoadScore, 0, smallRoadScore.Length);

        if (cockRoachPigScore != null)
            Array.Clear(cockRoachPigScore, 0, cockRoachPigScore.Length);

        // Back to Tie, the "no win seen yet" value that GetNextBigRoadPos expects at the start.
        this._lineResult = ResultType.Tie;

        if (lstBeadPlateScore != null)
            lstBeadPlateScore.Clear();

        curBigRoadScoreShowCoord = new ScoreCoord(-1, -1);
        curBigRoadScoreRealCoord = new ScoreCoord(-1, -1);
        curBigEyeBoyScoreCoord = new ScoreCoord(-1, -1);
        curSmallRoadScoreCoord = new ScoreCoord(-1, -1);
        curCockRoachScoreCoord = new ScoreCoord(-1, -1);
        _playerCount = 0;
        _bankerCount = 0;
        _tieCount = 0;
        _playerPairCount = 0;
        _bankerPairCount = 0;
        _roundCount = 0;
    }

    /// <summary>
    /// Needs at least six labels, in the fixed order round, player, banker, tie, player pair,
    /// banker pair; each count is wrapped in rich-text color tags.
    /// </summary>
    void ShowBottomText()
    {
        this._bottomText[0].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_ROUND") + " " + _roundCount.ToString();
        this._bottomText[1].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_PLAYERWIN") + " <color=#ffffff>" + _playerCount.ToString() + "</color>";
        this._bottomText[2].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_BANKERWIN") + " <color=#ffffff>" + _bankerCount.ToString() + "</color>";
        this._bottomText[3].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_TIE") + " <color=#ffffff>" + _tieCount.ToString() + "</color>";
        this._bottomText[4].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_PLAYERPAIR") + " <color=#ffffff>" + _playerPairCount.ToString() + "</color>";
        this._bottomText[5].text = LanguagePack.GetMultiLingualText("BACCARAT_SCORE_BANKERPAIR") + " <color=#ffffff>" + _bankerPairCount.ToString() + "</color>";
    }

    /// <summary>
    /// Advances the display cursor for one result and mirrors non-tie results into
    /// bigRoadRealScore.
    /// </summary>
    void GetNextBigRoadPos(ResultType newResult, ref ScoreCoord curCoord)
    {
        // The board's first result goes to (0,0); a leading tie leaves the tie-free cursor at -1,
        // so the first win starts that grid later.
        if (curCoord.x == -1)
        {
            curCoord = new ScoreCoord(0, 0);
            bigRoadCoordScore[curCoord.x, curCoord.y] = (int)newResult;
            if (newResult != ResultType.Tie)
            {
                curBigRoadScoreRealCoord = new ScoreCoord(0, 0);
                bigRoadRealScore[0, 0] = (int)newResult;
            }
            if ((int)newResult > 1)
            {
                // 동점 이외 결과
                this._lineResult = newResult;
            }
            return;
        }

        var rowMax = new ScoreCoord(maxScoreCount, rowCount);

        // The value at the cursor is the previous result.
        var tempResult = (ResultType)bigRoadCoordScore[curCoord.x, curCoord.y];
        if ((int)tempResult > 1)
        {
            // 동점 이외 결과
            this._lineResult = tempResult;
        }

        // Opens a new column when the previous cell holds a different non-tie result, or when a
        // win differs from the last win seen before intervening ties.
        if (((int)tempResult != 0 && newResult != tempResult && newResult != ResultType.Tie && tempResult != ResultType.Tie)
            || (newResult != ResultType.Tie && this._lineResult != ResultType.Tie && this._lineResult != newResult))
        {
            curCoord.y = 0;
            // The new column is the first whose top cell is empty, so cells pushed right along the
            // bottom row do not count: an 8-long streak fills column 0 rows 0-5, then (1,5) and
            // (2,5), and the next streak still starts at column 1.
            for (int row = 0; row < rowMax.x; row++)
            {
                if (bigRoadCoordScore[row, 0] == 0)
                {
                    curCoord.x = row;
                    break;
                }
            }
            bigRoadCoordScore[curCoord.x, curCoord.y] = (int)newResult;

            if (curBigRoadScoreRealCoord.x == -1)
            {
                curBigRoadScoreRealCoord = new ScoreCoord(0, 0);
                bigRoadRealScore[0, 0] = (int)newResult;
            }
            else
            {
                curBigRoadScoreRealCoord.x++;
                curBigRoadScoreRealCoord.y = 0;
                bigRoadRealScore[curBigRoadScoreRealCoord.x, curBigRoadScoreRealCoord.y] = (int)newResult;
            }
            // Set to None here; the next call picks the new streak's result back up from the cell
            // just written.
            this._lineResult = ResultType.None;
        }
        else
        {
            // Same streak or a tie: it goes down if the cell below is free and neither the cell
            // two below nor the down-left cell already holds this same non-tie result, and
            // otherwise steps right along the current row.
            if (this.IsValidCoord(curCoord.x, curCoord.y + 1, rowMax, ref bigRoadCoordScore) == true)
            {
                if (this.IsSameCoord(curCoord.x, curCoord.y + 2, rowMax, newResult, ref bigRoadCoordScore, true) == true || this.IsSameCoord(curCoord.x - 1, curCoord.y + 1, rowMax, newResult, ref bigRoadCoordScore, true) == true)
                {
                    curCoord.x++;
                }
                else
                {
                    curCoord.y++;
                }
            }
            else
            {
                curCoord.x++;
            }
            bigRoadCoordScore[curCoord.x, curCoord.y] = (int)newResult;

            // Ties stay out of the tie-free grid; a win extends the current streak there by one,
            // with no row limit.
            if (newResult != ResultType.Tie)
            {
                if (curBigRoadScoreRealCoord.x == -1)
                {
                    curBigRoadScoreRealCoord = new ScoreCoord(0, 0);
                    bigRoadRealScore[0, 0] = (int)newResult;
                }
                else
                {
                    curBigRoadScoreRealCoord.y++;
                    bigRoadRealScore[curBigRoadScoreRealCoord.x, curBigRoadScoreRealCoord.y] = (int)newResult;
                }
            }
        }
    }

    /// <summary>
    /// Same placement as the big road, applied to a derived grid: a value that differs from the
    /// last cell opens a new column at the first column with an empty top cell, and a matching one
    /// goes down, or right when blocked or next to an equal mark. checkTie is false because value 1
    /// is never stored here.
    /// </summary>
    void GetNextOtherPos(ref int[,] srcArray, ResultType newResult, ScoreCoord maxCoord, ref ScoreCoord curCoord)
    {
        if (curCoord.x == -1)
        {
            curCoord = new ScoreCoord(0, 0);
            srcArray[curCoord.x, curCoord.y] = (int)newResult;
            return;
        }

        var result = (ResultType)srcArray[curCoord.x, curCoord.y];

        if ((int)result != 0 && newResult != result)
        {
            curCoord.y = 0;
            for (int row = 0; row < maxCoord.x; row++)
            {
                if (srcArray[row, 0] == 0)
                {
                    curCoord.x = row;
                    break;
                }
            }
            srcArray[curCoord.x, curCoord.y] = (int)newResult;
        }
        else
        {
            if (this.IsValidCoord(curCoord.x, curCoord.y + 1, maxCoord, ref srcArray) == true)
            {
                if (this.IsSameCoord(curCoord.x, curCoord.y + 2, maxCoord, newResult, ref srcArray, false) == true || this.IsSameCoord(curCoord.x - 1, curCoord.y + 1, maxCoord, newResult, ref srcArray, false) == true)
                {
                    curCoord.x++;
                }
                else
                {
                    curCoord.y++;
                }
            }
            else
            {
                curCoord.x++;
            }
            srcArray[curCoord.x, curCoord.y] = (int)newResult;
        }
    }

    /// <summary>
    /// True only for an in-range empty cell.
    /// </summary>
    bool IsValidCoord(int x, int y, ScoreCoord maxCoord, ref int[,] srcArray)
    {
        if (x < 0 || x >= maxCoord.x)
        {
            return false;
        }

        if (y < 0 || y >= maxCoord.y)
        {
            return false;
        }

        if (srcArray[x, y] == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// True when the in-range cell holds newResult; with checkTie set, a stored tie (1) never
    /// matches.
    /// </summary>
    bool IsSameCoord(int x, int y, ScoreCoord maxCoord, ResultType newResult, ref int[,] srcArray, bool checkTie = true)
    {
        if (x < 0 || x >= maxCoord.x)
        {
            return false;
        }

        if (y < 0 || y >= maxCoord.y)
        {
            return false;
        }

        if (checkTie == true)
        {
            if (srcArray[x, y] == (int)newResult && srcArray[x, y] != 1)
            {
                return true;
            }
        }
        else
        {
            if (srcArray[x, y] == (int)newResult)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Out-of-range reads return -1 instead of throwing.
    /// </summary>
    int GetValueByCoord(int x, int y, ScoreCoord maxCoord, ref int[,] srcArray)
    {
        if (x < 0 || x >= maxCoord.x)
        {
            return -1;
        }

        if (y < 0 || y >= maxCoord.y)
        {
            return -1;
        }

        return srcArray[x, y];
    }

    /// <summary>
    /// Counts entries above 1 (wins) in one streak of the tie-free grid, which is that streak's
    /// length; returns -1 for a streak index out of range.
    /// </summary>
    int GetDepthByRow(int row, ScoreCoord maxCoord, ref int[,] srcArray)
    {
        if (row < 0 || row >= maxCoord.x)
        {
            return -1;
        }

        int result = 0;
        for (int col = 0; col < maxCoord.y; col++)
        {
            if (srcArray[row, col] > 1)
            {
                result++;
            }
        }

        return result;
    }

    /// <summary>
    /// Keyboard test input: P, B and T insert a result with a random hand number 0-8 and pair type
    /// 0-3 (Random.Range's int maximum is exclusive), and C clears; the totals text is not
    /// refreshed here.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.P))
        {
            this.InsertScore(ResultType.Player, UnityEngine.Random.Range(0, 9), UnityEngine.Random.Range(0, 4));
        }
        else if (Input.GetKeyUp(KeyCode.B))
        {
            this.InsertScore(ResultType.Banker, UnityEngine.Random.Range(0, 9), UnityEngine.Random.Range(0, 4));
        }
        else if (Input.GetKeyUp(KeyCode.T))
        {
            this.InsertScore(ResultType.Tie, UnityEngine.Random.Range(0, 9), UnityEngine.Random.Range(0, 4));
        }
        else if (Input.GetKeyUp(KeyCode.C))
        {
            this.ClearScoreBoard();
        }
    }

    /// <summary>
    /// Only deactivates; the grid state stays until the next SetScoreBoard clears it.
    /// </summary>
    public void OnBack()
    {
        this.gameObject.SetActive(false);
    }
}
