// Stand-in for the UnityScript runtime library: the game's scripts only name its namespace.
namespace UnityScript.Lang
{
	internal static class Marker { }
}
