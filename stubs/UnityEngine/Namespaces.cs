// Stand-in for the UnityEngine.Events, UnityEngine.UI and UnityEngine.SocialPlatforms namespaces named in the scripts' using lines.
namespace UnityEngine.Events
{
	public delegate void UnityAction();
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UnityEngine.MonoBehaviour
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
	}
}
