// Stand-in: the namespaces that the scripts name in a using directive without using a type from them.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }
namespace UnityEngine.Networking { }
namespace UnityEngineInternal { }
namespace UnityStandardAssets.ImageEffects { }
