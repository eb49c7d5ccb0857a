// Stand-in for Unity's engine (UnityEngine.WWW): not the engine; the web request is made (synchronously) when it is created.
using System;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public WWW(string url)
		{
			try
			{
				using (HttpResponseMessage response = sClient.Send(new HttpRequestMessage(HttpMethod.Get, url)))
				{
					bytes = response.Content.ReadAsByteArrayAsync().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		// The answer's body (null when none came).
		public byte[] bytes { get; private set; }
		// Null after a success answer.
		public string error { get; private set; }
	}
}
