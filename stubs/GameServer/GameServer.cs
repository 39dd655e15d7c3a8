// Stand-in for the game server (Lotus messages over the native plug-in's framing) and its account (auth) HTTP server, on 127.0.0.1; the same HTTP listener stands in for the version, report and log-upload servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Xml;
using Pocket;
using tsf4g_tdr_csharp;

namespace PocketServer
{
	/// <summary>
	/// A player as the stand-in keeps one: made by register (19902), found by login (19903).
	/// </summary>
	public class Player
	{
		public ulong Uin;
		public string Name;
		public long Gold;
		public int Diamonds;
		public int Level;
		// The picture URL of the platform he signed in with (empty for a guest).
		public string HeadUrl = "";
	}

	/// <summary>
	/// One connection speaks the replacement plug-in's framing: each message a 4-byte big-endian
	/// length, then the 14-byte MsgHead and the body. Every request is decoded with the client's own
	/// request struct (found from msgconfig and the handler's generic base) and answered with the
	/// same msgId, msgType and seq: login and register from the player store, the ids an [Answers]
	/// method names by that method, everything else with the handler's response struct left at its
	/// defaults and result 0.
	/// The auth server answers /login (the openid's uin and session keys), /profile and /qqvip;
	/// /QueryVersion with the versions the app ships (the resource version of POCKET_UPDATE_DIR's
	/// "version" file when that folder is there, the no-force list of its "noforce" file), and
	/// takes and prints /ClientReport's report batches and /ClientLogReport's log uploads.
	/// </summary>
	/// <summary>
	/// Marks a GameServer method that answers the given message ids:
	/// frame_encode_decode_interface M(Session session, int id, frame_encode_decode_interface request)
	/// (request is null for a notify-only handler). Each job's answers live in a file of their own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class AnswersAttribute : Attribute
	{
		public readonly int[] Ids;

		public AnswersAttribute(params int[] ids)
		{
			Ids = ids;
		}
	}

	/// <summary>
	/// One client connection: the uin that logged in on it, and pushes (seq 0) to it.
	/// </summary>
	public class Session
	{
		internal GameServer Server;
		internal Stream Stream;
		public ulong Uin;

		public Player Player
		{
			get { return Server.GetPlayer(Uin); }
		}

		/// <summary>
		/// Sends msg unasked, as the server's notifications come: seq 0, with the id's handler struct.
		/// </summary>
		public void Push(int id, frame_encode_decode_interface msg)
		{
			MsgHead head = new MsgHead();
			head.wMsgID = (ushort)id;
			Server.Send(this, head, msg);
		}
	}

	public partial class GameServer
	{
		public const long NewPlayerGold = 20000;
		public const int NewPlayerDiamonds = 100;

		const int HeadSize = 14;
		const int LoginId = 19903;
		const int RegisterId = 19902;
		const int PlayerInfoId = 19900;
		const int ResultNewPlayer = 7;

		readonly Dictionary<ulong, Player> _players = new Dictionary<ulong, Player>();
		readonly Dictionary<string, ulong> _uinByOpenId = new Dictionary<string, ulong>();
		readonly Dictionary<int, Type[]> _messages = new Dictionary<int, Type[]>();
		readonly Dictionary<int, MethodInfo> _answers = new Dictionary<int, MethodInfo>();
		readonly object _lock = new object();
		// The link each player last spoke on, for the pushes.
		readonly Dictionary<ulong, Session> _online = new Dictionary<ulong, Session>();
		ulong _nextUin = 10001;

		TcpListener _game;
		HttpListener _auth;
		volatile bool _running;

		public int GamePort { get; private set; }
		public int AuthPort { get; private set; }

		public static Action<string> Log = delegate(string line) { Console.Out.WriteLine(line); };

		public GameServer(int gamePort, int authPort, string msgconfigPath)
		{
			GamePort = gamePort;
			AuthPort = authPort;
			LoadMessages(msgconfigPath);
			foreach (MethodInfo m in typeof(GameServer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				AnswersAttribute a = (AnswersAttribute)Attribute.GetCustomAttribute(m, typeof(AnswersAttribute));
				if (a != null)
				{
					foreach (int id in a.Ids)
					{
						_answers[id] = m;
					}
				}
			}
		}

		public static string DefaultMsgconfig
		{
			get
			{
				string root = Environment.GetEnvironmentVariable("POCKET_RESOURCES");
				if (string.IsNullOrEmpty(root))
				{
					root = Path.Combine(AppContext.BaseDirectory, "Assets/Resources");
				}
				return Path.Combine(root, "GameConfig/msgconfig.xml");
			}
		}

		public Player GetPlayer(ulong uin)
		{
			lock (_lock)
			{
				Player p;
				return _players.TryGetValue(uin, out p) ? p : null;
			}
		}

		/// <summary>
		/// The uin the auth server gave that account, 0 if none yet.
		/// </summary>
		public ulong UinOf(string openId)
		{
			lock (_lock)
			{
				ulong uin;
				return _uinByOpenId.TryGetValue(openId, out uin) ? uin : 0;
			}
		}

		// ---- message table ----

		/// <summary>
		/// id -> { request type, response type } from each msgconfig handler's generic base
		/// (SimpleProtocol&lt;Req, Rsp&gt; and the like; a notify handler has the response only).
		/// </summary>
		void LoadMessages(string path)
		{
			// The three the store answers are known by their structs even before their handlers build.
			_messages[LoginId] = new Type[] { typeof(CReqLoginPara), typeof(CRspLoginPara) };
			_messages[RegisterId] = new Type[] { typeof(CReqPlayerRegisterPara), typeof(CRspPlayerRegisterPara) };
			_messages[PlayerInfoId] = new Type[] { typeof(CReqGetPlayerInfoPara), typeof(CRspGetPlayerInfoPara) };
			Assembly client = typeof(CRspLoginPara).Assembly;
			List<string> missing = new List<string>();
			XmlDocument doc = new XmlDocument();
			doc.Load(path);
			foreach (XmlNode node in doc.SelectNodes("data/msg"))
			{
				int id = int.Parse(node.Attributes["id"].Value);
				string name = node.Attributes["protocol_handler"].Value;
				Type handler = client.GetType(name, false);
				if (handler == null)
				{
					if (!missing.Contains(name))
					{
						missing.Add(name);
					}
					continue;
				}
				for (Type t = handler.BaseType; t != null; t = t.BaseType)
				{
					if (!t.IsGenericType)
					{
						continue;
					}
					Type[] args = t.GetGenericArguments();
					_messages[id] = args.Length >= 2 ? new Type[] { args[0], args[1] } : new Type[] { null, args[0] };
					break;
				}
			}
			Log("[Server] " + _messages.Count + " messages from " + path);
			if (missing.Count > 0)
			{
				Log("[Server] handlers not in the client build (their requests go unanswered): " + string.Join(", ", missing.ToArray()));
			}
		}

		// ---- lifetime ----

		public void Start()
		{
			_running = true;
			_game = new TcpListener(IPAddress.Loopback, GamePort);
			_game.Start();
			GamePort = ((IPEndPoint)_game.LocalEndpoint).Port;
			_auth = new HttpListener();
			_auth.Prefixes.Add("http://127.0.0.1:" + AuthPort + "/");
			_auth.Start();
			Thread accept = new Thread(AcceptLoop);
			accept.IsBackground = true;
			accept.Start();
			Thread http = new Thread(AuthLoop);
			http.IsBackground = true;
			http.Start();
			Log("[Server] game server on 127.0.0.1:" + GamePort + ", auth on http://127.0.0.1:" + AuthPort);
		}

		public void Stop()
		{
			_running = false;
			try
			{
				_game.Stop();
				_auth.Close();
			}
			catch (Exception)
			{
			}
		}

		void AcceptLoop()
		{
			while (_running)
			{
				TcpClient client;
				try
				{
					client = _game.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}
				Thread t = new Thread(delegate() { Serve(client); });
				t.IsBackground = true;
				t.Start();
			}
		}

		// ---- game messages ----

		void Serve(TcpClient client)
		{
			Log("[Server] client connected");
			client.NoDelay = true;
			Session session = new Session();
			session.Server = this;
			session.Stream = client.GetStream();
			try
			{
				byte[] len = new byte[4];
				while (_running && ReadFull(session.Stream, len, 4))
				{
					int size = (len[0] << 24) | (len[1] << 16) | (len[2] << 8) | len[3];
					byte[] message = new byte[size];
					if (size < HeadSize || !ReadFull(session.Stream, message, size))
					{
						break;
					}
					Answer(session, message);
				}
			}
			catch (IOException)
			{
			}
			lock (_lock)
			{
				Session last;
				if (_online.TryGetValue(session.Uin, out last) && last == session)
				{
					_online.Remove(session.Uin);
				}
			}
			client.Close();
			Log("[Server] client gone");
		}

		/// <summary>
		/// Writes one message: the 4-byte length, the head (its msgId, msgType and seq as given; source
		/// and target as the server's) and the encoded body.
		/// </summary>
		internal void Send(Session session, MsgHead head, frame_encode_decode_interface msg)
		{
			byte[] buffer = new byte[65536];
			int bodySize = 0;
			msg.Encode(ref buffer, ref bodySize);
			byte[] frame = new byte[4 + HeadSize + bodySize];
			int size = HeadSize + bodySize;
			frame[0] = (byte)(size >> 24);
			frame[1] = (byte)(size >> 16);
			frame[2] = (byte)(size >> 8);
			frame[3] = (byte)size;
			byte[] headBytes = new byte[HeadSize];
			int headUsed = 0;
			head.pack(ref headBytes, HeadSize, ref headUsed, 0);
			Buffer.BlockCopy(headBytes, 0, frame, 4, HeadSize);
			Buffer.BlockCopy(buffer, 0, frame, 4 + HeadSize, bodySize);
			lock (session)
			{
				session.Stream.Write(frame, 0, frame.Length);
			}
		}

		static bool ReadFull(Stream s, byte[] buf, int size)
		{
			int got = 0;
			while (got < size)
			{
				int n = s.Read(buf, got, size - got);
				if (n <= 0)
				{
					return false;
				}
				got += n;
			}
			return true;
		}

		void Answer(Session session, byte[] message)
		{
			MsgHead head = new MsgHead();
			int used = 0;
			head.unpack(ref message, HeadSize, ref used, 0);
			int id = head.wMsgID;
			byte[] body = new byte[message.Length - HeadSize];
			Buffer.BlockCopy(message, HeadSize, body, 0, body.Length);

			Type[] types;
			if (!_messages.TryGetValue(id, out types))
			{
				Log("[Server] <- " + id + " seq " + head.dwMsgSeq + ": not in msgconfig, no answer");
				return;
			}
			frame_encode_decode_interface request = null;
			if (types[0] != null)
			{
				request = (frame_encode_decode_interface)Activator.CreateInstance(types[0]);
				TdrError.ErrorType err = request.Decode(ref body, body.Length);
				if (err != TdrError.ErrorType.TDR_NO_ERROR)
				{
					Log("[Server] <- " + id + " seq " + head.dwMsgSeq + ": " + types[0].Name + " does not decode (" + err + ")");
				}
			}
			frame_encode_decode_interface response = Respond(session, id, request, types[1]);
			if (session.Uin != 0)
			{
				lock (_lock)
				{
					_online[session.Uin] = session;
				}
			}
			Log("[Server] <- " + id + " " + (types[0] != null ? types[0].Name : "-") + " seq " + head.dwMsgSeq + " -> " + (response != null ? types[1].Name + Result(response) : "no answer"));
			if (response == null)
			{
				return;
			}
			MsgHead back = new MsgHead();
			back.wMsgID = head.wMsgID;
			back.wMsgType = head.wMsgType;
			back.dwMsgSeq = head.dwMsgSeq;
			back.bMsgSourceType = head.bMsgTargetType;
			back.bMsgTargetType = head.bMsgSourceType;
			back.wMsgSourceID = head.wMsgTargetID;
			back.wMsgTargetID = head.wMsgSourceID;
			Send(session, back, response);
		}

		/// <summary>The link the player is on, or null.</summary>
		internal Session Online(ulong uin)
		{
			lock (_lock)
			{
				Session s;
				return _online.TryGetValue(uin, out s) ? s : null;
			}
		}

		frame_encode_decode_interface Respond(Session session, int id, frame_encode_decode_interface request, Type responseType)
		{
			MethodInfo answer;
			if (_answers.TryGetValue(id, out answer))
			{
				return (frame_encode_decode_interface)answer.Invoke(this, new object[] { session, id, request });
			}
			if (id == LoginId)
			{
				CReqLoginPara req = (CReqLoginPara)request;
				session.Uin = req.ullUin;
				CRspLoginPara rsp = new CRspLoginPara();
				Player p = GetPlayer(req.ullUin);
				if (p == null)
				{
					rsp.iResult = ResultNewPlayer;
					rsp.stPlayerInfo.ullUin = req.ullUin;
				}
				else
				{
					rsp.iResult = 0;
					Fill(rsp.stPlayerInfo, p);
				}
				return rsp;
			}
			if (id == RegisterId)
			{
				CReqPlayerRegisterPara req = (CReqPlayerRegisterPara)request;
				session.Uin = req.ullUin;
				Player p;
				lock (_lock)
				{
					if (!_players.TryGetValue(req.ullUin, out p))
					{
						p = new Player();
						p.Uin = req.ullUin;
						p.Name = "Player" + req.ullUin;
						p.Gold = NewPlayerGold;
						p.Diamonds = NewPlayerDiamonds;
						p.Level = 1;
						_players[p.Uin] = p;
						Log("[Server] registered " + p.Name + " (uin " + p.Uin + "), gold " + p.Gold + ", diamonds " + p.Diamonds);
					}
				}
				p.HeadUrl = HeadUrlOf(req.iAccountType, req.stPayInfo.szOpenId);
				CRspPlayerRegisterPara rsp = new CRspPlayerRegisterPara();
				rsp.iResult = 0;
				Fill(rsp.stPlayerInfo, p);
				return rsp;
			}
			if (id == PlayerInfoId)
			{
				CReqGetPlayerInfoPara req = (CReqGetPlayerInfoPara)request;
				CRspGetPlayerInfoPara rsp = new CRspGetPlayerInfoPara();
				Player p = GetPlayer(req.ullUin);
				rsp.iResult = 0;
				if (p != null)
				{
					Fill(rsp.stPlayerInfo, p);
					rsp.stProfileInfo.szHeadUrl = SocialBytes(p.HeadUrl, rsp.stProfileInfo.szHeadUrl.Length);
				}
				else
				{
					rsp.stPlayerInfo.ullUin = req.ullUin;
				}
				return rsp;
			}
			frame_encode_decode_interface plain = (frame_encode_decode_interface)Activator.CreateInstance(responseType);
			FieldInfo result = responseType.GetField("iResult");
			if (result != null && result.FieldType == typeof(int))
			{
				result.SetValue(plain, 0);
			}
			return plain;
		}

		/// <summary>
		/// Pushes the player's gold (19923), as the server does after each change to it.
		/// </summary>
		internal void PushGold(Session session, Player p)
		{
			CNotifyPlayerDataChange gold = new CNotifyPlayerDataChange();
			gold.ullUin = p.Uin;
			gold.nType = (ushort)EnumNotifyDataType.NOTIFY_DATA_TYPE_GOLD;
			gold.llValue = p.Gold;
			session.Push(19923, gold);
		}

		static void Fill(CPocketPlayerInfo info, Player p)
		{
			info.ullUin = p.Uin;
			info.iLvl = p.Level;
			info.iExp = ExpOfLevel(p.Level);
			info.llCoin64 = p.Gold;
			info.iDiamond = p.Diamonds;
			info.llLastLoginTime = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		/// <summary>
		/// The picture URL of the account type's platform (1 WX, 2 QQ) as its sign-in answers it
		/// for that open id; none for a guest.
		/// </summary>
		static string HeadUrlOf(int accountType, byte[] openId)
		{
			string id = Encoding.UTF8.GetString(openId ?? new byte[0]).TrimEnd('\0');
			return accountType == 1 ? "http://wx.qlogo.cn/mmopen/" + id + "/0" : accountType == 2 ? "http://q.qlogo.cn/qqapp/" + id + "/100" : "";
		}

		/// <summary>
		/// The experience a level starts at, which the client reads the level from (ExperienceCfg: a
		/// row's NeedExp is where the level after it begins).
		/// </summary>
		static int ExpOfLevel(int level)
		{
			Dictionary<string, string> row = Row("ExperienceCfg", level - 1);
			return row != null ? int.Parse(row["NeedExp"]) : 0;
		}

		static string Result(object response)
		{
			FieldInfo result = response.GetType().GetField("iResult");
			return result != null ? " result " + result.GetValue(response) : "";
		}

		// ---- auth (HTTP JSON) ----

		void AuthLoop()
		{
			while (_running)
			{
				HttpListenerContext ctx;
				try
				{
					ctx = _auth.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string answer;
				try
				{
					string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
					answer = Auth(ctx.Request.Url.AbsolutePath, ctx.Request.Url.Query, body);
				}
				catch (Exception e)
				{
					answer = "{\"ret\":-1,\"msg\":\"" + e.GetType().Name + "\"}";
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				ctx.Response.ContentType = "application/json; charset=UTF-8";
				ctx.Response.ContentLength64 = bytes.Length;
				ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				ctx.Response.Close();
			}
		}

		string Auth(string path, string query, string body)
		{
			switch (path)
			{
			case "/login":
				{
					string openId = "";
					ulong asked = 0;
					using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrEmpty(body) ? "{}" : body))
					{
						JsonElement e;
						if (doc.RootElement.TryGetProperty("openid", out e) && e.ValueKind == JsonValueKind.String)
						{
							openId = e.GetString();
						}
						if (doc.RootElement.TryGetProperty("uin", out e) && e.ValueKind == JsonValueKind.Number)
						{
							e.TryGetUInt64(out asked);
						}
					}
					if (openId.Length == 0)
					{
						return "{\"ret\":1,\"msg\":\"no openid\"}";
					}
					// A signed-in account may ask for a test account's uin; else its own.
					ulong uin = asked;
					lock (_lock)
					{
						if (uin == 0 && !_uinByOpenId.TryGetValue(openId, out uin))
						{
							uin = _nextUin++;
							_uinByOpenId[openId] = uin;
						}
					}
					Log("[Server] auth login " + openId + " -> uin " + uin);
					return "{\"ret\":0,\"uin\":" + uin + ",\"stkey\":\"st" + uin + "\",\"enckey\":\"enc" + uin + "\"}";
				}
			case "/profile":
				return ProfileFriends(body);
			case "/qqvip":
				return "{\"ret\":0,\"lists\":[]}";
			case "/QueryVersion":
				{
					string res = Version.IFSResVersion, noForce = Version.IFSResVersion;
					string dir = Environment.GetEnvironmentVariable("POCKET_UPDATE_DIR");
					if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, "version")))
					{
						res = File.ReadAllText(Path.Combine(dir, "version")).Trim();
					}
					if (!string.IsNullOrEmpty(dir) && File.Exists(Path.Combine(dir, "noforce")))
					{
						noForce = File.ReadAllText(Path.Combine(dir, "noforce")).Trim();
					}
					// The listed resource versions (the shipped one unless the folder's "noforce" file
					// lists others) need no forced update: their players are asked before any download.
					string answer = "{\"PocketSvrApkVersion\":\"" + Version.VersionName + "." + Version.VersionCode + "\",\"PocketSvrResVersion\":\"" + res +
						"\",\"ifsForce\":0,\"ifsNoForceVersion\":\"" + noForce + "\",\"MaxRemindSize\":0}";
					Log("[Server] version query -> " + answer);
					return answer;
				}
			case "/ClientReport":
				Log("[Server] report " + body);
				return "{\"ret\":0}";
			case "/ClientLogReport":
				Log("[Server] log upload " + query + ", " + body.Length + " chars:\n" + body);
				return "{\"ret\":0,\"msg\":\"ok\"}";
			default:
				return "{\"ret\":404}";
			}
		}

		// ---- program ----

		/// <summary>
		/// Ports from the settings the client reads: POCKET_SERVER ("127.0.0.1:port", the native
		/// plug-in's) and POCKET_AUTH_URL ("http://127.0.0.1:port").
		/// </summary>
		public static int Main(string[] args)
		{
			int gamePort = PortOf(Environment.GetEnvironmentVariable("POCKET_SERVER"), 18088);
			int authPort = PortOf(Environment.GetEnvironmentVariable("POCKET_AUTH_URL"), 18089);
			GameServer server = new GameServer(gamePort, authPort, DefaultMsgconfig);
			server.Start();
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}

		static int PortOf(string setting, int fallback)
		{
			if (string.IsNullOrEmpty(setting))
			{
				return fallback;
			}
			string s = setting.TrimEnd('/');
			int colon = s.LastIndexOf(':');
			int port;
			if (colon >= 0 && int.TryParse(s.Substring(colon + 1), out port))
			{
				return port;
			}
			return fallback;
		}
	}
}
