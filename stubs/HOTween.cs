// Stand-in for the HOTween tween library: the scripts only name its namespace.
namespace Holoville.HOTween
{
}
