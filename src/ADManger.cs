using UnityEngine.Advertisements;

public class ADManger
{
    public static ADManger inter = new ADManger();

    public void Init()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public static void ShowInterstitial()
    {
        if (Advertisement.IsReady())
            Advertisement.Show();
    }
}
