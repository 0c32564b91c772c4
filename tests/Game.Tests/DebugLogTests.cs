/*
 * Checks that DebugLog's level decides which of Print, Warning, Error and TempMsg reach the
 * handler in outsideLog, and that OutputFile first creates a file and then appends to it. With
 * true as the third argument, OutputFile leaves only the new entry in the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// DebugLog's level and its outside handler are static: its tests run one at a time.
	[Collection("DebugLog")]
	public class DebugLogTests
	{
		[Fact]
		public void LevelFiltersPrintWarningAndErrorButNotTempMsg()
		{
			// other tests log at the same time: only this test's messages (marked "dl-") are kept
			var seen = new List<string>();
			// The lock is needed because the handler can run on other tests' threads while this
			// test reads and clears the list.
			DebugLog.outsideLog = m => { lock (seen) if (m.ToString().Contains("dl-")) seen.Add(m.ToString()); };
			try
			{
				DebugLog.logLevel = DebugLog.LOG_LEVEL.ERROR;
				DebugLog.Print("dl-p1");
				DebugLog.Warning("dl-w1");
				DebugLog.Error("dl-e1");
				Assert.Single(seen);
				// An error entry is wrapped in a red colour tag, names the calling class in
				// braces, and ends with ", " plus the message before the closing tag.
				Assert.StartsWith("<color=red>ERROR:", seen[0]);
				Assert.Contains("{Class:DebugLogTests}", seen[0]);
				Assert.EndsWith(", dl-e1</color>", seen[0]);

				seen.Clear();
				// At NONE, Print, Warning and Error are dropped, but TempMsg still gets through,
				// untagged.
				DebugLog.logLevel = DebugLog.LOG_LEVEL.NONE;
				DebugLog.Print("dl-p2");
				DebugLog.Warning("dl-w2", null);
				DebugLog.Error("dl-e2");
				DebugLog.TempMsg("dl-t2");
				Assert.Single(seen);
				Assert.EndsWith(", dl-t2", seen[0]);
			}
			finally
			{
				// The static level and handler are restored so later tests in the collection start
				// from DEBUG with no handler.
				DebugLog.logLevel = DebugLog.LOG_LEVEL.DEBUG;
				DebugLog.outsideLog = null;
			}
		}

		[Fact]
		public void OutputFileCreatesThenAppendsWithLineBreakBeforeEachEntry()
		{
			string path = Path.Combine(Path.GetTempPath(), "debuglog-" + Guid.NewGuid() + ".txt");
			try
			{
				DebugLog.OutputFile(path, "first");
				DebugLog.OutputFile(path, "second");
				// Two entries split into exactly two parts, so the break comes before each entry
				// after the first, never after the last.
				string[] lines = File.ReadAllText(path).Split("\r\n");
				Assert.Equal(2, lines.Length);
				Assert.EndsWith(":first", lines[0]);
				Assert.EndsWith(":second", lines[1]);

				DebugLog.OutputFile(path, "again", true);
				Assert.EndsWith(":again", File.ReadAllText(path));
				Assert.DoesNotContain("\r\n", File.ReadAllText(path));
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
