// Stands in for Unity's WWW and WWWForm: a real HTTP GET, or a form-urlencoded POST, with
// System.Net.Http on a background task. The player loop lets each frame wait for the requests in
// flight, so an answer arrives the frame after its request, whatever the machine's speed.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> m_listField = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_listField.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW : CustomYieldInstruction
	{
		static HttpClient s_http = new HttpClient(new HttpClientHandler() { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		static List<Task> s_listPending = new List<Task>();

		string m_szUrl;
		volatile bool m_bDone;
		byte[] m_arrBytes = new byte[0];
		string m_szError;

		public WWW(string url) : this(url, null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			m_szUrl = url;
			Task task = Task.Run(() => Run(form));
			lock (s_listPending)
				s_listPending.Add(task);
		}

		async Task Run(WWWForm form)
		{
			try
			{
				HttpResponseMessage resp;
				if (form == null)
					resp = await s_http.GetAsync(m_szUrl);
				else
					resp = await s_http.PostAsync(m_szUrl, new FormUrlEncodedContent(form.m_listField));
				m_arrBytes = await resp.Content.ReadAsByteArrayAsync();
				if (!resp.IsSuccessStatusCode)
					m_szError = (int)resp.StatusCode + " " + resp.ReasonPhrase;
			}
			catch (Exception e)
			{
				m_szError = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			m_bDone = true;
		}

		public string url { get { return m_szUrl; } }
		public bool isDone { get { return m_bDone; } }
		public string error { get { return m_bDone ? m_szError : null; } }
		public byte[] bytes { get { return m_bDone ? m_arrBytes : new byte[0]; } }
		public string text { get { return m_bDone ? Encoding.UTF8.GetString(m_arrBytes) : ""; } }
		public override bool keepWaiting { get { return !m_bDone; } }

		// a PNG answer as a texture of its size (its pixels are not decoded); null for anything else
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				if (b.Length < 24 || b[0] != 0x89 || b[1] != 'P' || b[2] != 'N' || b[3] != 'G')
					return null;
				int iWidth = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
				int iHeight = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				return new Texture2D(iWidth, iHeight);
			}
		}

		// waits for every request in flight to finish
		internal static void WaitPending()
		{
			Task[] arr;
			lock (s_listPending)
			{
				arr = s_listPending.ToArray();
				s_listPending.Clear();
			}
			foreach (Task t in arr)
				t.Wait();
		}
	}
}
