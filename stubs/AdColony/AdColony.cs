// Stand-in for the AdColony SDK: only the reward result delegate the game holds.
public class AdColony
{
	public delegate void V4VCResultDelegate(bool success, string currencyName, int currencyAwarded);
}
