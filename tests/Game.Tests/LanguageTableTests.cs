using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	// The English table holds every key that the three parts look up.
	public class LanguageTableTests
	{
		[Fact]
		public void EnglishTableHoldsEveryKeyTheCodeLooksUp()
		{
			string root = Source();
			while (!Directory.Exists(Path.Combine(root, "003_XDR")))
				root = Path.GetDirectoryName(root);
			var table = JsonDocument.Parse(File.ReadAllText(Path.Combine(root, "Player", "Resources", "Languages", "Language_en_US.json"))).RootElement;
			string[] titles = Enumerable.Range(0, 5).Select(i => "BACCARAT_LEAGUE_TITLE_" + i).ToArray();
			var keys = new[] { "001_UnityEngine", "002_WELRIFEN", "003_XDR" }
				.SelectMany(part => Directory.GetFiles(Path.Combine(root, part, "src"), "*.cs", SearchOption.AllDirectories))
				.SelectMany(file => Regex.Matches(File.ReadAllText(file), @"GetMultiLingualText\s*\(\s*""(\w+)""\s*\)").Select(m => m.Groups[1].Value))
				.Concat(titles)
				.Concat(new[] { 2, 3, 4 }.Select(i => "BACCARAT_LEAGUE_HISTORY_1" + i))
				.Concat(new[] { 1, 2 }.Select(i => "GACHA_SCRATCH_BUTTON" + i))
				.Concat(Enum.GetNames(typeof(VIPHistoryListItem.ChangeType)).Skip(1).Select(n => "POP_VIP_HISTORY_" + n))
				.Concat(Enum.GetNames(typeof(HoldemTable.HAND_RANK)).Skip(1))
				.Concat(Enum.GetNames(typeof(VIPPopup.ClassType)).Select(n => "MAIN_VIP_CLASS_" + n + "_MB"))
				.Concat(Enum.GetNames(typeof(RankingPopup.TabType)).Select(n => "POP_LEADERBOARD_" + n + "_SUB_MB"))
				.Concat("MIN MINS HOUR HOURS DAY DAYS WEEK WEEKS INACTIVE".Split(' ').Select(n => "POP_PROFILE_OTHER_LASTVISIT_" + n));
			Assert.Empty(keys.Where(k => !table.TryGetProperty(k, out _)).Distinct());
			// The league pickers map a title back to its level, so the titles must differ.
			Assert.Equal(titles.Length, titles.Select(k => table.GetProperty(k).GetString()).Distinct().Count());
		}

		// The build's output may lie outside the repository (--artifacts-path): the source file's place finds it.
		private static string Source([System.Runtime.CompilerServices.CallerFilePath] string path = "") => path;
	}
}
