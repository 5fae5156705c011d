// Stand-in of the ad service: it shows no ad.
public static class TsAdsManager
{
    public static void ShowChartboost()
    {
    }
}
