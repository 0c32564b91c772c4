/*
 * Serializable definition that ties one stat key and display type to a Text field, so record
 * panels can be set up in the inspector. KeyType names are the dictionary keys looked up at
 * runtime, so renaming a member changes which stat it matches.
 */
using UnityEngine;
using UnityEngine.UI;


[System.Serializable]
public class RecordData
{
    /// <summary>Value와 매칭되는 키 값</summary>
    public enum KeyType
    {
        HANDS_PLAYED,
        BIGGEST_WIN,
        BEST_HAND,
        POST_RATE,

        BET_COUNT_PLAYER,
        BET_COUNT_BANKER,
        BET_COUNT_TIE,
        BET_COUNT_PLAYER_PAIR,
        BET_COUNT_BANKER_PAIR,

        WINNING_RATE_PLAYER,
        WINNING_RATE_BANKER,
        WINNING_RATE_TIE,
        WINNING_RATE_PLAYER_PAIR,
        WINNING_RATE_BANKER_PAIR,

        LEAGUE_TITLE,
        RANKING_POINT,
        WIN_RATE,
        GAMES_PLAYED,
        LONGEST_WINNING_STREAK,
        WIN_RATE_PLAYER_WIN,
        WIN_RATE_BANKER_WIN,
        WIN_RATE_TIE,
        WIN_RATE_PLAYER_PAIR,
        WIN_RATE_BANKER_PAIR,
    };

    /// <summary>Value 종류 정의</summary>
    public enum Type
    {
        NUMBER = 0, // 숫자
        RATE,       // 비율
        CHIP,       // 칩
        CARD,       // 카드
        /// <summary>
        /// Handled only by the string path, which writes the value unchanged.
        /// </summary>
        TEXT
    };

    public Type type;
    public KeyType keyType;
    public Text valueTxt;
}
