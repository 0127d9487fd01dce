// Stand-in for the Chartboost SDK (ChartboostSDK): only the location type the game's callbacks take.
namespace ChartboostSDK
{
	public class CBLocation { }
}
