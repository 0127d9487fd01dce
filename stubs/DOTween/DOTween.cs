// Stand-in for DOTween (DG.Tweening): the game only names the namespace, so one empty type holds it.
namespace DG.Tweening
{
	public static class DOTween { }
}
