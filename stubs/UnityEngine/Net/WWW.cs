// Stand-in for Unity's WWW and WWWForm over System.Net.Http: GET, or a form-urlencoded POST when a form is given.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	// simulated time does not wait for the network: reading a result (or a coroutine yielding the WWW) waits for the reply
	public class WWW
	{
		static readonly HttpClient sClient = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task mTask;
		byte[] mBytes = new byte[0];
		string mError;

		public WWW(string url, WWWForm form)
		{
			HttpRequestMessage req = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (form != null) req.Content = new StringContent(form.mBody.ToString(), Encoding.UTF8, "application/x-www-form-urlencoded");
			mTask = Send(req);
		}

		async Task Send(HttpRequestMessage req)
		{
			try
			{
				using (HttpResponseMessage res = await sClient.SendAsync(req).ConfigureAwait(false))
				{
					mBytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!res.IsSuccessStatusCode) mError = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { mError = e.InnerException != null ? e.InnerException.Message : e.Message; }
		}

		internal bool WaitDone()
		{
			try { mTask.Wait(TimeSpan.FromSeconds(35)); } catch (Exception) { }
			return true;
		}

		public string error { get { WaitDone(); return mError; } }
		public string text { get { WaitDone(); return Encoding.UTF8.GetString(mBytes); } }
	}

	public class WWWForm
	{
		internal readonly StringBuilder mBody = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (mBody.Length > 0) mBody.Append('&');
			mBody.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}
	}
}
