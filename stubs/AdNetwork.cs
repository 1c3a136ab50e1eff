// Stand-in for the ad service, not the service itself: it prints where an ad would show.
public static class AdNetwork
{
    public static void showChartboost(string location)
    {
        UnityEngine.Engine.Tell("ad would show at " + location);
    }
}
