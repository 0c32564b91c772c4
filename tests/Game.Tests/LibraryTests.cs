using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The library classes that nothing else calls, one example each.
	public class LibraryTests
	{
		[Fact]
		public void AndroidManifestWrapperAddsAndRemovesPermissionsAndSaves()
		{
			string path = Path.GetTempFileName();
			try
			{
				// "A" is listed twice, so RemoveUserPermission has to drop every match, not only
				// the first.
				File.WriteAllText(path, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\">"
					+ "<uses-permission android:name=\"A\"/><uses-permission android:name=\"A\"/><uses-permission android:name=\"B\"/></manifest>");
				var manifest = new AndroidManifestWrapper(path);
				manifest.RemoveUserPermission("A");
				manifest.AddUserPermission("C");
				manifest.Save();

				string saved = File.ReadAllText(path);
				Assert.DoesNotContain("android:name=\"A\"", saved);
				// Save writes a space before "/>", and the assertions depend on that form.
				Assert.Contains("<uses-permission android:name=\"B\" />", saved);
				Assert.Contains("<uses-permission android:name=\"C\" />", saved);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void JsonHelperIndentsObjectsAndArraysButNotStrings()
		{
			// The comma and braces inside the string value of "d" must not break lines or change
			// the indent.
			string formatted = JsonHelper.FormatJson("{\"a\":1,\"b\":[2,3],\"c\":{},\"d\":\"x,{y}\"}");
			string nl = Environment.NewLine;
			Assert.Equal("{" + nl
				+ "    \"a\" : 1," + nl
				+ "    \"b\" : [" + nl
				+ "        2," + nl
				+ "        3" + nl
				+ "    ]," + nl
				+ "    \"c\" : {}," + nl
				+ "    \"d\" : \"x,{y}\"" + nl
				+ "}", formatted);
		}

		[Fact]
		public void MultiKeyDictionaryFindsValuesByTwoKeys()
		{
			var table = new MultiKeyDictionary<string, int, string>();
			// Reading an unknown first key creates its inner dictionary, so assigning needs no
			// setup.
			table["holdem"][9] = "nine seats";
			table["holdem"][5] = "five seats";

			Assert.Equal("nine seats", table["holdem"][9]);
			Assert.True(table.ContainsKey("holdem", 5));
			Assert.False(table.ContainsKey("badugi", 5));
			// ContainsKey with one key is false until the indexer is read, and reading it adds an
			// empty inner dictionary.
			Assert.False(table.ContainsKey("badugi"));
			Assert.Empty(table["badugi"]);
			Assert.True(table.ContainsKey("badugi"));
		}

		[Fact]
		public void IndexRandomHandsOutEveryIndexOnceThenMinusOne()
		{
			var random = new IndexRandom(6);
			var got = Enumerable.Range(0, 6).Select(i => random.GetValue()).ToList();
			Assert.Equal(Enumerable.Range(0, 6), got.OrderBy(i => i));
			// After all six indices have been handed out, GetValue gives -1 until Randomize
			// refills it.
			Assert.Equal(-1, random.GetValue());

			random.Randomize();
			Assert.NotEqual(-1, random.GetValue());
		}

		[Fact]
		public void VersioningSavesPicturesAndLoadsThemBack()
		{
			// The cache directory may not exist in the test process, so it is made before Save
			// writes there.
			Directory.CreateDirectory(UnityEngine.Application.temporaryCachePath);
			// The dictionary is static: Flush clears what other tests left, so the key check sees
			// only 2 and 7.
			Versioning.Flush();
			Versioning.AddPicture(new Versioning.Picture { number = 7, filename = "seven.png", revision = "r7" });
			Versioning.AddPicture(new Versioning.Picture { number = 2, filename = "two.png", revision = "r2" });
			var saved = Versioning.dictionary[7];
			Versioning.Save();
			// Added after Save, so Load must drop it: Load replaces the dictionary with what was
			// saved.
			Versioning.AddPicture(new Versioning.Picture { number = 99, filename = "unsaved.png", revision = "r99" });

			Assert.True(Versioning.Load());
			Assert.Equal(new long[] { 2, 7 }, Versioning.dictionary.Keys);
			Assert.True(saved == Versioning.dictionary[7]);
			Versioning.Flush();
		}

		[Fact]
		public void WriteLogAppendsPrefixedLinesToItsFile()
		{
			// Closes any log an earlier test left open, so Start opens the file anew.
			WriteLog.OnDestroy();
			Directory.CreateDirectory(Path.GetDirectoryName(WriteLog.pathForDocumentsFile("x")));
			WriteLog.Start();
			string path = WriteLog.pathForDocumentsFile(WriteLog.GetFileName());
			// Without the time, each line is exactly "<kind> : <text>".
			WriteLog.PrintTime = false;
			WriteLog.Log("first");
			WriteLog.LogWarning("second");
			WriteLog.LogError("third");
			// Closed before reading, so all three lines are in the file.
			WriteLog.OnDestroy();
			WriteLog.PrintTime = true;

			string[] lines = File.ReadAllLines(path);
			// The file is appended to across runs, so only the last three lines are compared.
			Assert.Equal(new[] { "log : first", "warning : second", "error : third" }, lines.Skip(lines.Length - 3));
		}
	}
}
