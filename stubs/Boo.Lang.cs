// Stand-in for the UnityScript runtime's Boo.Lang namespace: only what lets the scripts' `using`
// lines compile. Nothing in the scripts calls it.
namespace Boo.Lang
{
    internal static class Runtime { }
}
