// Stand-in for the Unity engine: namespaces the game names in a using only; one empty type each.
namespace UnityEngine.SceneManagement
{
    public class SceneManager { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform { }
}
