using UnityEngine;

/// <summary>
/// Holds the store products and the AppLovin SDK key set in the Inspector, and hands them on in
/// Awake, before MyIAPManager and Lovin start.
/// </summary>
public class AppController : MonoBehaviour
{
    public static bool adShowing;

    public PurchaseID_Controller[] purchaseIDController;
    public string sdkKey;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        MyIAPManager.purchaseIDController = purchaseIDController;
        Lovin.sdkKey = sdkKey;
    }
}
