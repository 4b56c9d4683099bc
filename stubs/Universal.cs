// Stand-in for the engine's render pipeline namespace, which SwitchLever names and calls nothing in.
namespace UnityEngine.Rendering.Universal;
