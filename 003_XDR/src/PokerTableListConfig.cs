/*
 * Static store of table-list filter options and their persistence in PlayerPrefs. For each game
 * type it saves the hide-full-table flag, a stake value, a speed index and a seat index, under
 * keys built from the GAME_TYPE name plus a suffix. It also maps between saved values, list
 * positions and display texts. stakesList and stakesInfoList are public fields filled from
 * outside; the speed and seat tables are fixed here.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class PokerTableListConfig
{
    public static string[] speedText { get { return _speedText; } }
    /// <summary>
    /// Localized once during static initialization. Positions 0, 1 and 2 are all, normal and fast,
    /// which matches the speed index that the filters store.
    /// </summary>
    private static string[] _speedText =
    {
        LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SPEED_ALL"),
        LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SPEED_NORMAL"),
        LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SPEED_FAST"),
    };

    public static int[][] seatsValues { get { return _seatsValues; } }
    /// <summary>
    /// Has one row per GAME_TYPE integer value. Each row starts with 0, the "all" seat option that
    /// FindSeatText labels as such; the first row holds only that entry.
    /// </summary>
    private static int[][] _seatsValues =
    {
        new int[1],
        new int[4]{0, 2, 6, 9},
        new int[3]{0, 2, 6},
        new int[3]{0, 2, 6},
        new int[3]{0, 2, 6}
    };

    public static List<_POKER_STAKE_INFO> stakesInfoList = new List<_POKER_STAKE_INFO>();
    public static List<long> stakesList = new List<long>();

    public static int FindStakesValueToIndex(long stakes)
    {
        // A missing value falls back to position 0.
        int index = stakesList.FindIndex(x => x == stakes);
        return index == -1 ? 0:index;
    }
    #region hide_full_table
    public static bool GetHideFullTable(GAME_TYPE type)
    {
        // The flag is stored inverted: 0 means hide, so a game type with no saved key defaults to
        // hiding full tables.
        return PlayerPrefs.GetInt(type + "HideFullTable") == 0 ? true : false;
    }
    public static void SetHideFullTable(GAME_TYPE type, bool tf)
    {
        PlayerPrefs.SetInt(type + "HideFullTable", tf ? 0 : 1);
        PlayerPrefs.Save();
    }
    #endregion
    #region stakes_filter   
    public static int RetrievedSavedStakesIndex(GAME_TYPE type)
    {
        var savedValue = RetrievedSavedStakesValue(type);
        DebugLog.Print("RetrievedSavedStakesValue -  stakes : " + savedValue + ", index : " + (FindStakesValueToIndex(savedValue)));
        return FindStakesValueToIndex(savedValue);
    }

    public static long RetrievedSavedStakesValue(GAME_TYPE type)
    {
        // Stored as a string. With no key, the default "0" gives 0, which FindStakeText shows as
        // all stakes.
        return Convert.ToInt64(PlayerPrefs.GetString(type + "StakesValue1", "0"));
    }

    public static string GetStakeText(GAME_TYPE type, bool onlySmallBlind = false)
    {
        return FindStakeText(RetrievedSavedStakesValue(type), onlySmallBlind);
    }

    public static string FindStakeText(long smallBlind, bool onlySmallBlind = false)
    {
        // A value of 0 means no stake filter. Otherwise the text shows the small blind next to
        // double its value as the big blind.
        if (smallBlind == 0)
        {
            return LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_STAKES_ALL");
        }
        else
        {
            if (onlySmallBlind)
            {
                return smallBlind.ToString();
            }
            else
            {
                return Utility.MoneyToString(smallBlind, true, M2S_OPT.SHOW_TENTH_PLACE) + " / " + Utility.MoneyToString(smallBlind * 2, true, M2S_OPT.SHOW_TENTH_PLACE);
            }
        }
    }

    public static void SaveStakesValue(GAME_TYPE type, long stakes)
    {
        PlayerPrefs.SetString(type + "StakesValue1", stakes.ToString());
        PlayerPrefs.Save();
    }
    #endregion
    #region speed_filter
    public static int RetrievedSavedSpeedIndex(GAME_TYPE type)
    {
        // Defaults to index 2 when nothing has been saved.
        int savedIndex = PlayerPrefs.GetInt(type + "SpeedValue1", 2);
        return savedIndex;
    }

    public static string RetrievedSavedSpeedText(GAME_TYPE type)
    {
        return FindSpeedText(RetrievedSavedSpeedIndex(type));
    }

    public static string FindSpeedText(int index)
    {
        return speedText[index];
    }

    public static void SaveSpeedIndex(GAME_TYPE type, int speed)
    {
        PlayerPrefs.SetInt(type + "SpeedValue1", speed);
        PlayerPrefs.Save();
    }

    #endregion
    #region seat_filter
    public static int RetrievedSavedSeatIndex(GAME_TYPE type)
    {
        // An index into this game type's seatsValues row; it defaults to 2 when nothing has been
        // saved.
        int savedIndex = PlayerPrefs.GetInt(type + "SeatsValue1", 2);
        return savedIndex;
    }

    public static int FindSeatIndex(GAME_TYPE type, int size)
    {
        // Seat counts that are absent from the row map to position 0.
        int key = Array.IndexOf(seatsValues[(int)type], size);
        return key == -1 ? 0 : key;
    }

    public static int RetrievedSavedSeatValue(GAME_TYPE type)
    {
        return seatsValues[(int)type][RetrievedSavedSeatIndex(type)];
    }

    public static string FindSeatText(GAME_TYPE type, int size)
    {
        if (size == 0)
        {
            return LanguagePack.GetMultiLingualText("POKER_LOBBY_FILTER_SEATS_ALL");
        }
        else
        {
            return size.ToString();
        }
    }

    public static string RetrievedSavedSeatText(GAME_TYPE type)
    {
        // Holds the seat count looked up from the saved index.
        int savedIndex = seatsValues[(int)type][RetrievedSavedSeatIndex(type)];
        return FindSeatText(type, savedIndex);
    }

    public static void SaveSeatIndex(GAME_TYPE type, int seats)
    {
        PlayerPrefs.SetInt(type + "SeatsValue1", seats);
        PlayerPrefs.Save();
    }

    public static void SaveSeatSize(GAME_TYPE type, int size)
    {
        // Converts a seat count to its row position before saving; an unknown count saves 0.
        SaveSeatIndex(type, FindSeatIndex(type, size));
    }
    #endregion
    #region common
    public static int GetRule(GAME_TYPE type)
    {
        if(type == GAME_TYPE.HOLDEM || type == GAME_TYPE.BADUGI)
        {
            return 1;
        }

        if (type == GAME_TYPE.SEVENPOKER || type == GAME_TYPE.HIGHLOW)
        {
            return 3;
        }

        return 0;
    }

    public static void SetIndex(GAME_TYPE type, PokerConfig.FilterIndex filterIndex, int optionValue)
    {
        switch (filterIndex)
        {
            case PokerConfig.FilterIndex.Speed:
                SaveSpeedIndex(type, optionValue);
                break;
            case PokerConfig.FilterIndex.Seats:
                SaveSeatIndex(type, optionValue);
                break;
            case PokerConfig.FilterIndex.Stakes:
                // Speed and seats are stored as positions, but the stake is stored as the value at
                // that position of stakesList. A saved stake is therefore matched by value against
                // stakesList when it is loaded.
                SaveStakesValue(type, stakesList[optionValue]);
                break;
        }
    }
    #endregion
}
