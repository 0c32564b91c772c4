// Stand-in for the game engine's scripting API (UnityEngine): WWW and WWWForm, real HTTP over HttpClient (file://
// reads the file). A coroutine that yields a WWW goes on when it is done; error is null on success, else the
// engine's kind of message. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Starts the fetch as soon as it is constructed, and reports through isDone, error, bytes and
	/// text once the task completes. Dispose does nothing here, whereas Unity's aborts an
	/// unfinished request.
	/// </summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		readonly Task m_Task;
		byte[] m_Bytes = new byte[0];
		string m_Error;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form?.Content()) { }

		WWW(string url, HttpContent post)
		{
			this.url = url;
			m_Task = Fetch(url, post);
		}

		async Task Fetch(string address, HttpContent post)
		{
			try
			{
				if (address != null && address.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					m_Bytes = await File.ReadAllBytesAsync(new Uri(address).LocalPath).ConfigureAwait(false);
					return;
				}
				using (HttpResponseMessage r = post == null ? await s_Client.GetAsync(address).ConfigureAwait(false) : await s_Client.PostAsync(address, post).ConfigureAwait(false))
				{
					m_Bytes = await r.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (TaskCanceledException) { m_Error = "Request timeout"; }
			catch (Exception e) { m_Error = e is HttpRequestException h && h.InnerException != null ? h.InnerException.Message : e.Message; }
		}

		public string url { get; }
		public bool isDone { get { return m_Task.IsCompleted; } }
		public string error { get { return isDone ? m_Error : null; } }
		public byte[] bytes { get { return isDone ? m_Bytes : new byte[0]; } }
		public string text { get { return isDone ? System.Text.Encoding.UTF8.GetString(m_Bytes) : ""; } }
		public Texture2D texture
		{
			get
			{
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}
		/// <summary>
		/// Returns the same readable texture as the texture property, unlike Unity, where this
		/// texture is not readable.
		/// </summary>
		public Texture2D textureNonReadable { get { return texture; } }
		public void Dispose() { }
	}

	public class WWWForm
	{
		readonly List<(string name, string value)> m_Fields = new List<(string, string)>();
		readonly List<(string name, byte[] data, string fileName, string mimeType)> m_Files = new List<(string, byte[], string, string)>();

		public void AddField(string fieldName, string value) { m_Fields.Add((fieldName, value ?? "")); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			m_Files.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
		}

		// url-encoded fields, or multipart when it carries binary data
		internal HttpContent Content()
		{
			if (m_Files.Count == 0)
			{
				var pairs = new List<KeyValuePair<string, string>>();
				foreach (var f in m_Fields) pairs.Add(new KeyValuePair<string, string>(f.name, f.value));
				return new FormUrlEncodedContent(pairs);
			}
			var multi = new MultipartFormDataContent();
			foreach (var f in m_Fields) multi.Add(new StringContent(f.value), f.name);
			foreach (var f in m_Files)
			{
				var part = new ByteArrayContent(f.data);
				part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType);
				multi.Add(part, f.name, f.fileName);
			}
			return multi;
		}
	}
}
