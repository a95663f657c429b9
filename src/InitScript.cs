using UnityEngine;

public class InitScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        ADManger.inter.Init();
        ZyManager.InitZYCrossPromotion();
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Google Play");
		Umeng.GA.StartLevel(Application.productName);

        // Ads, cross-promotion and analytics start first. The game scene loads 2.5 seconds later.
        Invoke("loadGame", 2.5f);
    }

    void loadGame()
    {
        Application.LoadLevel("Game");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
