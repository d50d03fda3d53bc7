// Stand-in for the Unity engine, not the engine: the namespaces that the scripts name, and the
// analytics service, which keeps and logs its id and sends nothing.
namespace UnityEngine.UI
{
	/// <summary>A plain type so that the namespace exists.</summary>
	public class Text { }
}

namespace UnityEngine.SceneManagement
{
	/// <summary>A plain type so that the namespace exists.</summary>
	public class SceneManager { }
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static string projectId { get; private set; }

		public static void StartSDK(string id)
		{
			projectId = id;
			Debug.Log("Analytics started with id " + id);
		}
	}
}
