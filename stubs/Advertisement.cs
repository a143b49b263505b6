// Stand-in for the engine's ad service (UnityEngine.Advertisements): a shown video is a log line.
namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		public static void Show(string zoneId, ShowOptions options) => Debug.Log("Unity Ads: video shown");
	}
}
