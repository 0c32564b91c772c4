/*
 * Static cache mapping league levels to localized titles, filled from the language pack with the
 * key "BACCARAT_LEAGUE_TITLE_" followed by the level. It sits alongside static fields that hold
 * the local player's league, ranking and season state. Lookups work in both directions and return
 * an empty string or 0 when nothing matches, so level 0 cannot be told apart from "not found".
 */
using UnityEngine;
using System.Collections.Generic;
public class BaccaratLeagueManager : MonoBehaviour 
{
				public static Dictionary<uint, string>	_leagueTitleList = new Dictionary<uint, string>();
				public static uint _currentMyLeaugeLevel = 0;
				public static uint _currentMyRanking = 0;
				//시즌 정보 UI
				public static bool _seasonRunning = false;
				public static bool _leagueScheduling = false;
				public static string _prevSeasonTitle = string.Empty;
				public static string _currentSeasonTitle = string.Empty;
				public static long _currentSeasonEndTime = 0;
				public static long _rewardSenderSNO = 0;
	
		public static void AddLeagueName( uint leagueLevel )
		{
				// Repeated calls for a level that is already cached keep the first title.
				if( _leagueTitleList.ContainsKey(leagueLevel) )
				{
						return;
				}
				_leagueTitleList.Add( leagueLevel , LanguagePack.GetMultiLingualText("BACCARAT_LEAGUE_TITLE_" + leagueLevel.ToString()) );
		}
		public static string GetLeagueName( uint leagueLevel )
		{
				if( !_leagueTitleList.ContainsKey(leagueLevel) )
				{
						return string.Empty;
				}
				return _leagueTitleList[leagueLevel];
		}
		public static uint GetLeagueLevel( string leagueTitle )
		{
				if( !_leagueTitleList.ContainsValue( leagueTitle ) )
				{
						return 0;
				}
				// If several levels share a title, the first one met during enumeration is
				// returned.
				foreach( KeyValuePair<uint, string> keyValue in _leagueTitleList )
				{
						if( keyValue.Value.CompareTo( leagueTitle ) == 0 )
								return keyValue.Key;
				}
				return 0;
		}
}
