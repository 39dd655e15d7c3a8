// Stand-in for UnityEngine.WWW and WWWForm: file:// URLs read the file, loopback http(s) is fetched, any other host fails with an error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		List<KeyValuePair<string, byte[]>> m_Fields = new List<KeyValuePair<string, byte[]>>();
		Dictionary<string, string> m_Headers = new Dictionary<string, string>();

		public WWWForm()
		{
			m_Headers["Content-Type"] = "application/x-www-form-urlencoded";
		}

		public void AddField(string fieldName, string value)
		{
			m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, Encoding.UTF8.GetBytes(value != null ? value : "")));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		public void AddBinaryData(string fieldName, byte[] contents)
		{
			m_Fields.Add(new KeyValuePair<string, byte[]>(fieldName, contents));
		}

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			AddBinaryData(fieldName, contents);
		}

		/// <summary>
		/// Here fileName and mimeType are ignored, and the field is still sent url-encoded under
		/// the same Content-Type. Unity switches the form to multipart/form-data once binary data
		/// is added.
		/// </summary>
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			AddBinaryData(fieldName, contents);
		}

		public Dictionary<string, string> headers
		{
			get { return m_Headers; }
		}

		public byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, byte[]> kv in m_Fields)
				{
					if (sb.Length > 0)
					{
						sb.Append('&');
					}
					sb.Append(Uri.EscapeDataString(kv.Key));
					sb.Append('=');
					sb.Append(Uri.EscapeDataString(Encoding.UTF8.GetString(kv.Value)));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();

		string m_Url;
		byte[] m_Bytes;
		string m_Error;
		volatile bool m_Done;
		Task m_Task;
		Dictionary<string, string> m_ResponseHeaders = new Dictionary<string, string>();

		public WWW(string url) : this(url, (byte[])null, (Dictionary<string, string>)null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form != null ? form.data : null, form != null ? form.headers : null)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, (Dictionary<string, string>)null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_Url = url;
			Start(postData, headers);
		}

		public WWW(string url, byte[] postData, Hashtable headers)
		{
			m_Url = url;
			Dictionary<string, string> h = new Dictionary<string, string>();
			if (headers != null)
			{
				foreach (DictionaryEntry e in headers)
				{
					h[e.Key.ToString()] = e.Value != null ? e.Value.ToString() : "";
				}
			}
			Start(postData, h);
		}

		void Start(byte[] postData, Dictionary<string, string> headers)
		{
			if (string.IsNullOrEmpty(m_Url))
			{
				Fail("Empty URL");
				return;
			}
			Uri uri;
			if (!Uri.TryCreate(m_Url, UriKind.Absolute, out uri))
			{
				Fail("Malformed URL: " + m_Url);
				return;
			}
			if (uri.IsFile)
			{
				try
				{
					m_Bytes = File.ReadAllBytes(uri.LocalPath);
				}
				catch (Exception e)
				{
					Fail("Couldn't open file " + uri.LocalPath + ": " + e.Message);
					return;
				}
				m_Done = true;
				return;
			}
			if ((uri.Scheme == "http" || uri.Scheme == "https") && uri.IsLoopback)
			{
				HttpRequestMessage req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, uri);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
				}
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> kv in headers)
					{
						if (!req.Headers.TryAddWithoutValidation(kv.Key, kv.Value) && req.Content != null)
						{
							req.Content.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
						}
					}
				}
				m_Task = Fetch(req);
				return;
			}
			Fail("Cannot resolve destination host");
		}

		async Task Fetch(HttpRequestMessage req)
		{
			try
			{
				HttpResponseMessage resp = await s_Client.SendAsync(req).ConfigureAwait(false);
				byte[] body = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				lock (m_ResponseHeaders)
				{
					foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers)
					{
						m_ResponseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
					}
					m_ResponseHeaders["STATUS"] = "HTTP/1.1 " + (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
				m_Bytes = body;
				if (!resp.IsSuccessStatusCode)
				{
					m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_Error = e.Message;
			}
			m_Done = true;
		}

		void Fail(string error)
		{
			m_Error = error;
			m_Bytes = new byte[0];
			m_Done = true;
		}

		public string url
		{
			get { return m_Url; }
		}

		public bool isDone
		{
			get { return m_Done; }
		}

		public float progress
		{
			// In this stub the value is only ever 0 or 1. Unity reports the fraction received so
			// far.
			get { return m_Done ? 1f : 0f; }
		}

		public float uploadProgress
		{
			get { return m_Done ? 1f : 0f; }
		}

		public string error
		{
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes
		{
			get { return m_Done && m_Bytes != null ? m_Bytes : new byte[0]; }
		}

		public int bytesDownloaded
		{
			get { return bytes.Length; }
		}

		public string text
		{
			get
			{
				byte[] b = bytes;
				int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, start, b.Length - start);
			}
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		public Texture2D textureNonReadable
		{
			get { return texture; }
		}

		public AssetBundle assetBundle
		{
			get { return bytes.Length > 0 ? AssetBundle.CreateFromMemoryImmediate(bytes) : null; }
		}

		public AudioClip audioClip
		{
			get
			{
				AudioClip c = new AudioClip();
				c.name = m_Url;
				return c;
			}
		}

		public Dictionary<string, string> responseHeaders
		{
			get
			{
				lock (m_ResponseHeaders)
				{
					return new Dictionary<string, string>(m_ResponseHeaders);
				}
			}
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (tex != null)
			{
				tex.LoadImage(bytes);
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public static string UnEscapeURL(string s)
		{
			return Uri.UnescapeDataString(s);
		}

		public static WWW LoadFromCacheOrDownload(string url, int version)
		{
			// In this stub the version is ignored and nothing is cached, unlike Unity.
			return new WWW(url);
		}

		/// <summary>
		/// Empty in this stub. Unity's Dispose aborts a pending request.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
