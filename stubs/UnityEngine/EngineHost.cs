// Stand-in for Unity's player: the entry points a host program uses to drive the engine stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		// Called by Application.LoadLevel/LoadLevelAsync with the scene name: creates that scene's objects.
		// Awake/OnEnable of what it builds run after it returns (as when Unity loads a scene), then OnLevelWasLoaded.
		public static Action<string> SceneBuilder;

		// Application.LoadLevel called outside Frame (the host's first scene) loads at once; inside a frame, at its end.

		// Runs one frame: Start, Update, coroutines, Invoke timers, LateUpdate, end-of-frame coroutines,
		// FixedUpdate steps, deferred Destroy, pending scene loads.
		public static void Frame(float deltaTime)
		{
			EngineRuntime.Frame(deltaTime);
		}

		public static void ApplicationPause(bool paused)
		{
			EngineRuntime.Broadcast(delegate(TypeMessages tm) { return tm.OnApplicationPause; }, paused, true);
		}

		public static IList<GameObject> RootObjects()
		{
			return EngineRuntime.RootObjects();
		}

		public static bool QuitRequested
		{
			get { return Application.s_QuitRequested; }
		}

		// Makes a host-built object scene content: lookups below it create what is missing (see Transform.Find).
		public static void MarkPlaceholder(GameObject go)
		{
			EngineRuntime.MarkPlaceholder(go);
		}

		// The scene holds no child of that name below the placeholder (the code adds it): lookups do not make it.
		public static void MarkAbsent(GameObject go, string childName)
		{
			EngineRuntime.MarkAbsent(go, childName);
		}

		public static bool IsPlaceholder(GameObject go)
		{
			return go != null && go.m_Placeholder;
		}

		// The build settings' scene list: index = position.
		public static void SetScenes(string[] names)
		{
			Application.SetScenes(names);
		}
	}
}
