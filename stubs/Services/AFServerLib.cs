// Stand-in for the publisher's server flag: answered from a field, true unless changed.
public static class AFServerLib
{
	public static bool iapEnabled = true;

	public static bool IS_IAP_ENABLED()
	{
		return iapEnabled;
	}
}
