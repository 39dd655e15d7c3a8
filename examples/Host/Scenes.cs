// The host's share of Unity: the scenes' objects (as the scene files held them) and the player's taps, typing and looks.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace PocketHost
{
	/// <summary>
	/// Builds each scene the client loads by name. Scripts are named as a scene file names them, so
	/// a scene whose script is not in the client's build yet is still built (without that script).
	/// Scene content that came from prefabs is marked placeholder: what the code looks up below it
	/// is made blank on demand. The engine runs Awake/OnEnable once the builder returns, so every
	/// Awake sees the whole scene.
	/// </summary>
	public static class Scenes
	{
		public const string First = "Startup";

		static readonly string[] s_BuildSettings = new string[]
		{
			"Startup", "LoginScene", "HomeScene", "Switcher",
			"Luck25Scene", "BlackJackScene", "HundredScene", "StuffyBrandScene"
		};

		public static Action<string> Log = delegate(string line) { Console.Out.WriteLine(line); };

		/// <summary>
		/// Hands the scene builder to the engine and loads the first scene (outside a frame it loads at once).
		/// </summary>
		public static void Start()
		{
			EngineHost.SetScenes(s_BuildSettings);
			EngineHost.SceneBuilder = Build;
			Application.LoadLevel(First);
		}

		public static void Build(string name)
		{
			Log("[Host] scene " + name);
			switch (name)
			{
			case "Startup":
				BuildStartup();
				break;
			case "LoginScene":
				Script(Placeholder(Obj("LoginScene", null)), "LoginScene");
				Account(UIRoot());
				break;
			case "HomeScene":
				Script(Placeholder(Obj("HomeScene", null)), "HomeScene");
				UIRoot();
				break;
			case "Luck25Scene":
				GameScene("MiniGameLucky25Scene");
				break;
			case "BlackJackScene":
				GameScene("BlackJackGameScene");
				break;
			case "HundredScene":
				GameScene("HundredScene");
				RoundStates(GameObject.Find("GameRoot"));
				break;
			case "StuffyBrandScene":
				GameScene("StuffyBrandGameScene");
				break;
			case "Switcher":
				break;
			default:
				Log("[Host] no such scene in the build settings: " + name);
				break;
			}
		}

		static void BuildStartup()
		{
			// GlobalObject is a root (ClickEffectCtrl finds "/GlobalObject/UI Root(2D)") that outlives
			// the loads: StartupRoot on it calls DontDestroyOnLoad(gameObject). Pocket3DProjectRoot
			// comes first, so views below it find its context.
			GameObject global = Obj("GlobalObject", null);
			Script(global, "pocket.tencent.com.Pocket3DProjectRoot");
			Script(global, "startup.te.se.com.StartupRoot");

			GameObject ui2d = Placeholder(Obj("UI Root(2D)", global));
			// The popups the code makes there itself (PopupTableUI.GetBasePopupUI reuses one found).
			EngineHost.MarkAbsent(ui2d, "FriendList");
			EngineHost.MarkAbsent(ui2d, "FriendGiftListUI");
			GameObject camera = Placeholder(Obj("Camera", ui2d));
			camera.AddComponent<Camera>();
			Script(camera, "UICamera");
			GameObject logo = Placeholder(Obj("T-Card", camera));
			logo.SetActive(false);

			GameObject ground = Placeholder(Obj("GroundUIRoot", global));
			Placeholder(Obj("effect_xin", Obj("girl", Obj("char_bg", ground))));
			Placeholder(Obj("Background", ground));

			Script(Placeholder(Obj("LoginInTipsUI", global)), "LoginInTipsUI");
			Script(Placeholder(Obj("VersionUpdateTipsUI", global)), "VersionUpdateTipsUI");
			Script(Placeholder(Obj("LoginLoadingUI", global)), "LoginLoadingUI");
			Obj("AudioRootObject", global);

			// Both keep themselves alive (DontDestroyOnLoad in their Awake).
			Script(Obj("SceneSwitcher", null), "SceneSwitcher");
			Script(Obj("CoroutineManager", null), "CoroutineManager");
		}

		/// <summary>
		/// The scene's NGUI root, all prefab content.
		/// </summary>
		static GameObject UIRoot()
		{
			GameObject uiRoot = Placeholder(Obj("UI Root", null));
			// The shop's panels: the code that shows one looks for it there before making it.
			EngineHost.MarkAbsent(uiRoot, "CountPropPanel");
			EngineHost.MarkAbsent(uiRoot, "FastBuyGoldPanel");
			EngineHost.MarkAbsent(uiRoot, "BuyingItemsUI");
			// The panels the backpack and the market look for to know whether the other is open.
			EngineHost.MarkAbsent(uiRoot, "BackpacketPanel");
			EngineHost.MarkAbsent(uiRoot, "MarketMainPanel");
			EngineHost.MarkAbsent(uiRoot, "CueAttributeUI");
			return uiRoot;
		}

		/// <summary>
		/// The login scene's test-account field: an input whose label is the text the Enter button reads.
		/// </summary>
		static void Account(GameObject uiRoot)
		{
			GameObject account = Placeholder(Obj("Account", uiRoot));
			GameObject field = Obj("Label", account);
			GameObject text = Obj("Label", field);
			UILabel label = text.AddComponent<UILabel>();
			label.text = "";
			UIInput input = field.AddComponent<UIInput>();
			input.label = label;
			Placeholder(text);
			Placeholder(field);
			Placeholder(Obj("Enter", account));
		}

		static void GameScene(string script)
		{
			Script(Placeholder(Obj("GameRoot", null)), script);
			GameObject uiRoot = UIRoot();
			// The table views add their chat side bar and bubbles there.
			EngineHost.MarkAbsent(uiRoot, "ChatSideBar");
			EngineHost.MarkAbsent(uiRoot, "ChatBubble");
			Placeholder(Obj("CenterRoot", uiRoot));
			Placeholder(Obj("BottomAnchor", uiRoot));
		}

		/// <summary>
		/// HundredScene's GameRoot also holds the round's state graph (a NodeCanvas FSM whose nodes are
		/// the client's states, InitState first) and the FSMSystem that drives it.
		/// </summary>
		static void RoundStates(GameObject root)
		{
			NodeCanvas.StateMachines.FSM fsm = root.AddComponent<NodeCanvas.StateMachines.FSM>();
			fsm.AddNode<InitState>();
			fsm.AddNode<WaitCountDownState>();
			fsm.AddNode<StartCountDownState>();
			fsm.AddNode<XiaZhuState>();
			fsm.AddNode<GameSettleState>();
			root.AddComponent<NodeCanvas.StateMachines.FSMOwner>().FSM = fsm;
			root.AddComponent<FSMSystem>();
		}

		static GameObject Obj(string name, GameObject parent)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
			{
				go.transform.SetParent(parent.transform, false);
			}
			return go;
		}

		static GameObject Placeholder(GameObject go)
		{
			EngineHost.MarkPlaceholder(go);
			return go;
		}

		/// <summary>
		/// Adds the client's script of that (full) name, found in the loaded assemblies as Unity finds
		/// a scene's scripts; a script missing from the build is reported and left out.
		/// </summary>
		static Component Script(GameObject go, string typeName)
		{
			Type type = FindType(typeName);
			if (type == null)
			{
				Log("[Host] script " + typeName + " is not in the build; " + go.name + " goes without it");
				return null;
			}
			return go.AddComponent(type);
		}

		static Type FindType(string fullName)
		{
			// The client's assembly (Assembly-CSharp) is the one NGUI's stand-in is built into.
			Assembly client = typeof(UICamera).Assembly;
			Type t = client.GetType(fullName, false);
			if (t != null && typeof(Component).IsAssignableFrom(t))
			{
				return t;
			}
			return null;
		}

		// ---- the player's side ----

		/// <summary>
		/// The object at a path from a root ("UI Root/Panel/ButtonGrid/LoginQQ"), inactive ones
		/// included; makes nothing. An active match is preferred where names repeat, unless a step
		/// names its place among them ("MenuPanel/ImageMenuItem(Clone)#2").
		/// </summary>
		public static GameObject Find(string path)
		{
			string[] parts = path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
			{
				return null;
			}
			List<Transform> level = new List<Transform>();
			foreach (GameObject go in EngineHost.RootObjects())
			{
				level.Add(go.transform);
			}
			return Walk(level, parts, 0);
		}

		static GameObject Walk(List<Transform> level, string[] parts, int index)
		{
			// "name#2": the second of the siblings so named (as Show prints repeated names).
			string name = parts[index];
			int place = 0;
			int hash = name.LastIndexOf('#');
			if (hash > 0 && int.TryParse(name.Substring(hash + 1), out place) && place > 0)
			{
				name = name.Substring(0, hash);
			}
			else
			{
				place = 0;
			}
			int seen = 0;
			GameObject inactive = null;
			foreach (Transform t in level)
			{
				if (t == null || t.name != name || (place > 0 && ++seen != place))
				{
					continue;
				}
				GameObject found = t.gameObject;
				if (index + 1 < parts.Length)
				{
					List<Transform> children = new List<Transform>();
					for (int i = 0; i < t.childCount; i++)
					{
						children.Add(t.GetChild(i));
					}
					found = Walk(children, parts, index + 1);
				}
				if (found != null && found.activeInHierarchy)
				{
					return found;
				}
				if (found != null && inactive == null)
				{
					inactive = found;
				}
			}
			return inactive;
		}

		/// <summary>
		/// A tap as NGUI delivers it after its raycast hit the object (UICamera's touch, then OnClick).
		/// </summary>
		public static string Tap(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				return "no object " + path;
			}
			if (!UICamera.Tap(go, Vector2.zero))
			{
				return "not tappable (inactive or collider off): " + path;
			}
			return "tapped " + path;
		}

		/// <summary>
		/// A drag on the object by (dx, dy), as NGUI sends it while a touch moves (OnDrag).
		/// </summary>
		public static string Drag(string path, float dx, float dy)
		{
			GameObject go = Find(path);
			if (go == null || !go.activeInHierarchy)
			{
				return "no active object " + path;
			}
			UICamera.Notify(go, "OnDrag", new Vector2(dx, dy));
			return "dragged " + path;
		}

		/// <summary>
		/// Typing into the UIInput on the object.
		/// </summary>
		public static string Type(string path, string text)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				return "no object " + path;
			}
			UIInput[] inputs = go.GetComponents<UIInput>();
			if (inputs.Length == 0)
			{
				return "no input field on " + path;
			}
			inputs[0].value = text;
			return "typed into " + path;
		}

		/// <summary>
		/// What a tester does in the editor's inspector: switches an object on (e.g. the login
		/// scene's test-account panel, which nothing in the client shows).
		/// </summary>
		public static string Activate(string path)
		{
			GameObject go = Find(path);
			if (go == null)
			{
				return "no object " + path;
			}
			go.SetActive(true);
			return "activated " + path;
		}

		/// <summary>
		/// The subtree at the path: names, active state, labels' text, sprites' names.
		/// </summary>
		public static string Show(string path)
		{
			StringBuilder sb = new StringBuilder();
			if (string.IsNullOrEmpty(path) || path == "/")
			{
				foreach (GameObject root in EngineHost.RootObjects())
				{
					Describe(root, 0, 1, sb);
				}
				return sb.ToString();
			}
			GameObject go = Find(path);
			if (go == null)
			{
				return "no object " + path + "\n";
			}
			Describe(go, 0, 64, sb);
			return sb.ToString();
		}

		static void Describe(GameObject go, int depth, int maxDepth, StringBuilder sb)
		{
			sb.Append(new string(' ', depth * 2)).Append(go.name);
			// Repeated names among the siblings carry their place, as a path step takes it.
			Transform parent = go.transform.parent;
			int count = 0;
			int place = 0;
			IList<GameObject> roots = parent != null ? null : EngineHost.RootObjects();
			int siblings = parent != null ? parent.childCount : roots.Count;
			for (int i = 0; i < siblings; i++)
			{
				GameObject other = parent != null ? parent.GetChild(i).gameObject : roots[i];
				if (other.name == go.name)
				{
					count++;
					if (other == go)
					{
						place = count;
					}
				}
			}
			if (count > 1)
			{
				sb.Append('#').Append(place);
			}
			if (!go.activeSelf)
			{
				sb.Append(" (inactive)");
			}
			foreach (UILabel label in go.GetComponents<UILabel>())
			{
				sb.Append(" label=\"").Append(label.text).Append('"');
			}
			foreach (UISprite sprite in go.GetComponents<UISprite>())
			{
				sb.Append(" sprite=").Append(sprite.spriteName);
			}
			sb.Append('\n');
			if (depth + 1 >= maxDepth)
			{
				return;
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Describe(go.transform.GetChild(i).gameObject, depth + 1, maxDepth, sb);
			}
		}
	}
}
