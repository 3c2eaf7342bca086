// Stand-in for the ad service: shows no ad, prints which one was asked for and keeps the last.
public class ConsoliAds {
	public static ConsoliAds Instance = new ();
	public int last;

	public void ShowInterstitial (int index) {
		last = index;
		System.Console.WriteLine ("ad: interstitial " + index);
	}
}
