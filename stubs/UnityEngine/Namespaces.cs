// Stand-in for the Unity engine (plain: lets the code run, renders nothing): the UI and EventSystems
// namespaces are imported by the code but nothing in them is used, so they stay empty.
namespace UnityEngine.UI
{
}

namespace UnityEngine.EventSystems
{
}
