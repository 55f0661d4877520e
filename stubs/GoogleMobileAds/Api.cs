// Stand-in for the ad plugin's types that src/ names; the ad service is not rebuilt.
namespace GoogleMobileAds.Api
{
	public class AdSize {}
	public class AdRequest {}
}
