/*
 * Tracks the current and previous casino screen in static fields and keeps one handler slot per
 * stage. OnChangeStage updates both fields only when the stage actually changes. It then invokes
 * the handlers registered for the new stage, passing the previous stage. The remaining helpers
 * broadcast a named message to every object tagged SceneRoot.
 */
using UnityEngine;

public static class Casino
{
    public enum STAGE
    {
		Intro = 0,
        CasinoLobby = 1,
        QuickStart = 2,
        TableList = 3,
        PokerGame = 4,
		BaccaratLobby = 5,
		BaccaratGame = 6,
		BaccaratLeague = 7,

        STAGE_MAX = 8
    }
    /// <summary>
    /// Public, so assigning these directly changes the stage without firing any handler;
    /// OnChangeStage is the path that notifies.
    /// </summary>
    public static STAGE _currentStage = STAGE.Intro;
    public static STAGE _prevStage = STAGE.Intro;

    public static STAGE currentStage
    {
        get
        {
            return _currentStage;
        }
    }

    public static STAGE prevStage
    {
        get
        {
            return _prevStage;
        }
    }

	public static bool IsValidStage(STAGE stage)
	{
		// Range check on the numeric value, since any integer can be cast to STAGE.
		if (stage < STAGE.Intro || stage > STAGE.STAGE_MAX)
		{
			return false;
		}

		return true;
	}

	/// <summary>
	/// One multicast delegate per stage, indexed by the enum's numeric value.
	/// </summary>
	public static System.Action<STAGE>[] stageHandlers = new System.Action<STAGE>[(int)STAGE.STAGE_MAX];	

	public static void AddStageHandler(STAGE stage, System.Action< STAGE > handler)
	{
		if (IsValidStage(stage) == false)
		{
			return;
		}
		// Removing before adding keeps a handler registered at most once, however often this is
		// called.
		stageHandlers[(int)stage] -= handler;
		stageHandlers[(int)stage] += handler;
	}

	public static void RemoveStageHandler(STAGE stage, System.Action< STAGE > handler)
	{
		if (IsValidStage(stage) == false)
		{
			return;
		}
		stageHandlers[(int)stage] -= handler;
	}

    public static void OnChangeStage( STAGE stage )
	{
        if (IsValidStage(stage) == false)
		{
			return;
		}
		// Changing to the stage already current does nothing, and no handlers fire.
		if (stage != currentStage)
		{
			_prevStage = _currentStage;
			_currentStage = stage;
           
            if (stageHandlers[(int)stage] != null)
            {
                //스테이지 변경시 이전 스테이지를, 스테이지 상태 방식을 통해 넘겨주자
                stageHandlers[(int)stage](prevStage);
            }
		}
	}
	

    public static void UpdateName()
    {
        GameObject[] roots = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject go in roots)
        {
            // DontRequireReceiver lets roots without a matching method be skipped without an
            // error.
            go.SendMessage("UpdateName", null, SendMessageOptions.DontRequireReceiver);
        }
    }
    public static void UpdateAccount(bool count = true)
    {
        GameObject[] roots = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject go in roots)
        {
            // Sends the count flag as the message argument to each root.
            go.SendMessage("UpdataAccount", count, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void ShowPromotionBanner( bool tf )
    {
        GameObject[] roots = GameObject.FindGameObjectsWithTag("SceneRoot");
        foreach (GameObject go in roots)
        {
            go.SendMessage("ShowPromotionBanner", tf, SendMessageOptions.DontRequireReceiver);
        }
    }
}
