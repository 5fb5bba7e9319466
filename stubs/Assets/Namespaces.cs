// Stand-in for namespaces of third-party assets and SDKs (Curvy utilities, DevTools extensions, Extensity,
// Umeng, Unity Standard Assets cross-platform input) that this game's scripts only import with `using` and
// never use a type from. Written from this game's `using` lines, not the vendors' code. These files compile
// into Assembly-CSharp, where an empty namespace declaration is enough for the `using` to resolve.

namespace FluffyUnderware.Curvy.Utils { }

namespace FluffyUnderware.DevTools.Extensions { }

namespace Extensity { }

namespace Extensity.UtilityMethods { }

namespace Extensity.MeshToolkit { }

namespace Umeng { }

namespace UnityStandardAssets.CrossPlatformInput { }
