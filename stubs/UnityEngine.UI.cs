// Stand-in for the Unity engine's UI namespace, imported by the game's files.
namespace UnityEngine.UI { }
