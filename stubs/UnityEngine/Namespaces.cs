// Part of the engine stand-in (UnityEngine): the namespaces scripts import (UnityEngine.AI, UnityEngine.UI) though they use none of their types.
namespace UnityEngine.AI { internal static class NamespaceMarker { } }
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
