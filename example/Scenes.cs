using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects in code, as the scene files would hold them, with blank
/// placeholders for the art.
/// </summary>
public static class Scenes
{
    public static readonly string[] names = { "ambulance" };

    public static void Build(Scene scene, LoadSceneMode mode)
    {
        switch (scene.name)
        {
            case "ambulance":
                Ambulance();
                break;
        }
    }

    static GameObject Make(string name, float x, float y, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector3(x, y, 0f);
        gameObject.SetActive(active);
        return gameObject;
    }

    static SpriteRenderer Sprite(GameObject gameObject, float width, float height)
    {
        SpriteRenderer sprite = gameObject.AddComponent<SpriteRenderer>();
        sprite.size = new Vector2(width, height);
        return sprite;
    }

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera", 0f, 0f);
        camera.transform.position = new Vector3(0f, 0f, -10f);
        camera.AddComponent<Camera>();
    }

    static void Ambulance()
    {
        MainCamera();
        GameObject main = Make("Main", 0f, 0f);
        main.AddComponent<AmbulanceMain>().Loading = Make("Loading", 0f, 0f, main, false);

        GameObject bg2 = Make("Bg2", 13.9f, 0f);
        Sprite(bg2, 15.24f, 10f);
        GameObject bg1 = Make("Bg1", 13.9f, 0f);
        Sprite(bg1, 15.24f, 10f);
        bg1.AddComponent<BGMOve>().Bg2 = bg2;

        GameObject cloudStop = Make("CloudStop", 15f, 3f);
        for (int i = 1; i <= 2; i++)
            Make("Cloud" + i, -10f, 1f + i).AddComponent<mycloud>().cloudStop = cloudStop.transform;

        GameObject road = Make("Road", 0f, -4f);
        ScrollingScript roadScrolling = road.AddComponent<ScrollingScript>();
        roadScrolling.isLooping = true;
        for (int i = 0; i < 3; i++)
            Sprite(Make("Road" + (i + 1), -8f + 8f * i, -4f, road), 8f, 2f);
        GameObject hills = Make("Hills", 0f, -2f);
        Sprite(hills, 30f, 3f);
        hills.AddComponent<ScrollingScript>().speed = new Vector2(0.5f, 0.5f);

        GameObject music = Make("MusicController", 0f, 0f);
        music.AddComponent<AudioSource>();
        music.AddComponent<MusicControllar>();

        Make("Data", 0f, 0f).AddComponent<Data>();
        AppController appController = Make("AppController", 0f, 0f).AddComponent<AppController>();
        appController.purchaseIDController = new[]
        {
            Product("coins_100", ProductType.Consumable),
            Product("coins_200", ProductType.Consumable),
            Product("remove_ads", ProductType.NonConsumable),
            Product("unlock_all", ProductType.NonConsumable)
        };
        appController.sdkKey = "example-sdk-key";
        Make("MyIAPManager", 0f, 0f).AddComponent<MyIAPManager>();
        Make("Lovin", 0f, 0f).AddComponent<Lovin>();

        GameObject canvas = Make("Canvas", 0f, 0f);
        ShowAds showAds = canvas.AddComponent<ShowAds>();
        showAds.simple = Make("Simple", 0f, 0f, canvas, false);
        showAds.rewarded = Make("Rewarded", 0f, 0f, canvas, false);
        string[] buttons = { "Buy100", "Buy200", "RemoveAds" };
        int[] inappNumbers = { 0, 1, 5 };
        for (int i = 0; i < buttons.Length; i++)
            Make(buttons[i], 0f, 0f, canvas).AddComponent<InAppPurchased>().inappNumber = inappNumbers[i];
    }

    static PurchaseID_Controller Product(string purchaseID, ProductType purchaseableType)
    {
        return new PurchaseID_Controller { purchaseID = purchaseID, purchaseableType = purchaseableType };
    }
}
