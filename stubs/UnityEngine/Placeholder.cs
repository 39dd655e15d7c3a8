// Stand-in for the Unity engine (UnityEngine.dll): only what the client scripts call.
namespace UnityEngine { }
