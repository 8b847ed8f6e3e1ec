/*
 * Starts a store purchase through the MyIAPManager object when its button is clicked. The product
 * and the coin amount depend on inappNumber.
 */
using UnityEngine;

public class InAppPurchased : MonoBehaviour {

    public int inappNumber;
    MyIAPManager inAppScript;

    void Start()
    {
        // The object named MyIAPManager must exist when this starts, because the reference is
        // looked up only here.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void Clicked()
    {
        // Values 0 and 1 buy the product at that index with 100 and 200 coins, and 5 buys index 2
        // with no coins. Other values do nothing.
        switch (inappNumber)
        {
            case 0:
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[inappNumber].purchaseID, 100);
                break;
            case 1:
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[inappNumber].purchaseID, 200);
                break;
            case 2: 
                break;
            case 3: 
                break;
            case 4: 
                break;
            case 5: 
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[2].purchaseID, 0);
                break;
            case 6: 
                break;
            case 7: 
                break;
        }
    }


}
