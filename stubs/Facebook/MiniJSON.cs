// Stand-in for the Facebook SDK's Facebook.MiniJSON namespace: the game imports it but uses nothing from it.
namespace Facebook.MiniJSON
{
}
