// Stand-in for the tween library's namespace: seven files import it and use nothing from it.
namespace DG.Tweening
{
}
