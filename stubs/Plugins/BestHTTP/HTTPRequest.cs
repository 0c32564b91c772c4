// Stand-in for BestHTTP's HTTP part (BestHTTP): HTTPRequest/HTTPResponse doing real requests on HttpClient;
// the finished callback runs on the player loop (main thread), as BestHTTP's does. See README.md.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace BestHTTP
{
	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	/// <summary>
	/// Only GET and POST exist here; BestHTTP's HTTPMethods also has Head, Put, Delete, Patch and
	/// more.
	/// </summary>
	public enum HTTPMethods { Get, Post }

	/// <summary>
	/// BestHTTP also has Queued, Aborted and ConnectionTimedOut, while here a request goes straight
	/// from Initial to Processing, and hitting the HttpClient's single 60-second limit ends as
	/// TimedOut.
	/// </summary>
	public enum HTTPRequestStates { Initial, Processing, Finished, Error, TimedOut }

	public class HTTPRequest
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

		readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

		public Uri Uri { get; private set; }
		readonly HTTPMethods methodType;
		readonly OnRequestFinishedDelegate callback;
		public byte[] RawData { get; set; }
		public HTTPRequestStates State { get; private set; }
		public Exception Exception { get; private set; }

		public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
		{
			Uri = uri;
			this.methodType = methodType;
			this.callback = callback;
			State = HTTPRequestStates.Initial;
		}

		public void AddHeader(string name, string value)
		{
			headers.Add(new KeyValuePair<string, string>(name, value));
		}

		public HTTPRequest Send()
		{
			StandInLoop.Ensure();
			State = HTTPRequestStates.Processing;
			Task.Run(Run);
			return this;
		}

		async Task Run()
		{
			HTTPResponse response = null;
			HTTPRequestStates state;
			Exception error = null;
			try
			{
				using (HttpRequestMessage message = Build())
				using (HttpResponseMessage answer = await client.SendAsync(message).ConfigureAwait(false))
				{
					byte[] data = await answer.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					response = new HTTPResponse((int)answer.StatusCode, data);
					state = HTTPRequestStates.Finished;
				}
			}
			catch (TaskCanceledException e)
			{
				error = e;
				state = HTTPRequestStates.TimedOut;
			}
			catch (Exception e)
			{
				error = e;
				state = HTTPRequestStates.Error;
			}
			StandInLoop.Post(() =>
			{
				State = state;
				Exception = error;
				if (callback != null) callback(this, response);
			});
		}

		HttpRequestMessage Build()
		{
			var message = new HttpRequestMessage(new HttpMethod(methodType.ToString().ToUpperInvariant()), Uri);
			if (RawData != null) message.Content = new ByteArrayContent(RawData);
			foreach (KeyValuePair<string, string> h in headers)
			{
				if (message.Headers.TryAddWithoutValidation(h.Key, h.Value)) continue;
				if (message.Content == null) message.Content = new ByteArrayContent(new byte[0]);
				message.Content.Headers.Remove(h.Key);
				message.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
			}
			return message;
		}
	}

	public class HTTPResponse
	{
		public int StatusCode { get; private set; }
		readonly byte[] data;
		public string DataAsText { get { return data == null ? null : Encoding.UTF8.GetString(data); } }

		internal HTTPResponse(int statusCode, byte[] data)
		{
			StatusCode = statusCode;
			this.data = data;
		}
	}
}
