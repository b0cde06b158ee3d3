// Stand-in for the UnityScript runtime's UnityScript.Lang namespace: only what lets the scripts'
// `using` lines compile. Nothing in the scripts calls it.
namespace UnityScript.Lang
{
    internal static class Runtime { }
}
