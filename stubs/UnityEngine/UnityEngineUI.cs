// Stand-in for Unity's engine (the UnityEngine.UI namespace): not the engine; the game only names the namespace.
namespace UnityEngine.UI
{
}
