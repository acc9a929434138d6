// Stand-in for the Unity engine: UnityEngine.SceneManagement. The build scenes are the host's list in Player.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return Player.activeScene; }
		public static void LoadScene(int sceneBuildIndex) { Player.Load(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Player.Load(Player.IndexOf(sceneName)); }
		/// <summary>
		/// Unlike Unity, the load finishes whole at the next frame, with no progress.
		/// </summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Player.Load(sceneBuildIndex); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Player.Load(Player.IndexOf(sceneName)); }
	}
}

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
