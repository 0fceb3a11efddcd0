// Stand-in for the AppAdvisory ad plug-in's AdsManager, which is not on these machines. It shows no
// ad: it prints one line for each interstitial that the game asks for.
using System;

namespace AppAdvisory.Ads;

public class AdsManager
{
    public static AdsManager instance = new AdsManager();

    public void ShowInterstitial()
    {
        Console.WriteLine("interstitial ad asked for");
    }
}
