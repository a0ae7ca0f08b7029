// Stand-in for the Unity engine (not Unity itself): the game's scripts import these namespaces
// and use nothing in them.
namespace UnityEngine.UI { class Unused { } }
namespace UnityEngine.SceneManagement { class Unused { } }
namespace UnityEngine.Advertisements { class Unused { } }
