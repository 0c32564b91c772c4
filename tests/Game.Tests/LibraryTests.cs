/*
 * Each test drives one library helper directly: Android manifest permissions, JSON
 * pretty-printing, a two-key dictionary, a shuffled index dispenser, a saved picture registry, a
 * prefixed log file and an encrypt/decrypt round trip. The last test checks a mesh text component
 * that wraps, measures itself and tracks its live instances. The Versioning and WriteLog tests
 * keep static state, so they reset it before use. DynamicTextTests joins the "Engine" collection,
 * so xUnit never runs it in parallel with the other engine tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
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
				// "A" appears twice, so the check that no "A" survives shows that every duplicate
				// is removed.
				File.WriteAllText(path, "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\">"
					+ "<uses-permission android:name=\"A\"/><uses-permission android:name=\"A\"/><uses-permission android:name=\"B\"/></manifest>");
				var manifest = new AndroidManifestWrapper(path);
				manifest.RemoveUserPermission("A");
				manifest.AddUserPermission("C");
				manifest.Save();

				string saved = File.ReadAllText(path);
				Assert.DoesNotContain("android:name=\"A\"", saved);
				// The saved file writes empty elements as "<... />", with a space, and the
				// expected strings match that.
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
			// The comma and braces inside "x,{y}" lie within a string, so they add no line break
			// or indent; the empty object stays "{}".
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
			// Indexing an unknown first key creates its inner table, so assignment needs no setup.
			table["holdem"][9] = "nine seats";
			table["holdem"][5] = "five seats";

			Assert.Equal("nine seats", table["holdem"][9]);
			Assert.True(table.ContainsKey("holdem", 5));
			Assert.False(table.ContainsKey("badugi", 5));
			// Reading table["badugi"] adds an empty entry, which is why ContainsKey flips to true
			// two lines later.
			Assert.False(table.ContainsKey("badugi"));
			Assert.Empty(table["badugi"]);
			Assert.True(table.ContainsKey("badugi"));
		}

		[Fact]
		public void IndexRandomHandsOutEveryIndexOnceThenMinusOne()
		{
			var random = new IndexRandom(6);
			// Six draws return 0 to 5 in some order; a seventh gives -1 until Randomize refills
			// the pool.
			var got = Enumerable.Range(0, 6).Select(i => random.GetValue()).ToList();
			Assert.Equal(Enumerable.Range(0, 6), got.OrderBy(i => i));
			Assert.Equal(-1, random.GetValue());

			random.Randomize();
			Assert.NotEqual(-1, random.GetValue());
		}

		[Fact]
		public void VersioningSavesPicturesAndLoadsThemBack()
		{
			Directory.CreateDirectory(UnityEngine.Application.temporaryCachePath);
			Versioning.Flush();
			Versioning.AddPicture(new Versioning.Picture { number = 7, filename = "seven.png", revision = "r7" });
			Versioning.AddPicture(new Versioning.Picture { number = 2, filename = "two.png", revision = "r2" });
			var saved = Versioning.dictionary[7];
			Versioning.Save();
			// Picture 99 is never saved, so its absence after Load shows that Load replaces the
			// dictionary with the file's contents.
			Versioning.AddPicture(new Versioning.Picture { number = 99, filename = "unsaved.png", revision = "r99" });

			Assert.True(Versioning.Load());
			Assert.Equal(new long[] { 2, 7 }, Versioning.dictionary.Keys);
			Assert.True(saved == Versioning.dictionary[7]);
			Versioning.Flush();
		}

		[Fact]
		public void WriteLogAppendsPrefixedLinesToItsFile()
		{
			// This closes any log left open, so Start opens a fresh file.
			WriteLog.OnDestroy();
			Directory.CreateDirectory(Path.GetDirectoryName(WriteLog.pathForDocumentsFile("x")));
			WriteLog.Start();
			string path = WriteLog.pathForDocumentsFile(WriteLog.GetFileName());
			WriteLog.PrintTime = false;
			WriteLog.Log("first");
			WriteLog.LogWarning("second");
			WriteLog.LogError("third");
			// The file is closed before it is read, so all three lines are written out.
			WriteLog.OnDestroy();
			WriteLog.PrintTime = true;

			string[] lines = File.ReadAllLines(path);
			// Only the last three lines are compared, because the file may already hold earlier
			// lines.
			Assert.Equal(new[] { "log : first", "warning : second", "error : third" }, lines.Skip(lines.Length - 3));
		}

		[Fact]
		public void FormatterEncryptsWithAnAesKeyAndDecryptsBack()
		{
			byte[] plain = System.Text.Encoding.UTF8.GetBytes("member 1001");
			byte[] key;
			byte[] secret = Formatter.Encrypt(plain, out key);
			// A 32-byte key is the size of an AES-256 key.
			Assert.Equal(32, key.Length);
			Assert.Equal(plain, Formatter.Decrypt(secret, key));
		}
	}

	// A mesh text that wraps itself at its width, measures itself around its anchor and keeps a list of the live ones.
	[Collection("Engine")]
	public class DynamicTextTests
	{
		[Fact]
		public void DynamicTextBreaksAtASpaceThatOverflowsHangsBelowAnUpperAnchorAndLeavesTheListWhenDestroyed()
		{
			var label = new GameObject("label");
			var text = label.AddComponent<DynamicText>();
			Assert.Contains(text, DynamicText.instances);
			text.mesh.font = new Font();
			text.mesh.fontSize = 10;
			text.mesh.characterSize = 10;
			text.mesh.anchor = TextAnchor.UpperLeft;

			// five units a letter: seven fit
			text._maxWidth = 38;
			typeof(DynamicText).GetField("_wordWrap", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(text, true);
			// "aaa bbb" is 35 units and fits in 38; adding " ccc" reaches 55, so the line breaks
			// at the space before "ccc".
			text.Text = "aaa bbb ccc ddd";
			Assert.Equal("aaa bbb\nccc ddd", text.Text);

			Rect3D size = text.CalcSize();
			// With an upper anchor the top sits at 0 and the text hangs downward.
			Assert.Equal(0f, size.topLeft.y);
			Assert.True(size.bottomLeft.y < 0f);
			Assert.Equal(size.bottomLeft, text.bounds.bottomLeft);

			UnityEngine.Object.Destroy(label);
			// Destroy takes effect at the end of a frame, so one frame runs before the list is
			// checked.
			PlayerLoop.Frame(Player.Session.Step);
			Assert.DoesNotContain(text, DynamicText.instances);
		}
	}
}
