// A stand-in for the HOTween tweening library, not the library itself: rampPosition has its using
// and calls nothing, so the namespace is empty.
namespace Holoville.HOTween
{
}
