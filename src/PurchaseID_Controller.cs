/*
 * One store product entry, with its identifier and its Unity IAP product type, editable in the
 * Inspector.
 */
using UnityEngine;

[System.Serializable]
public class PurchaseID_Controller {

    public string purchaseID = string.Empty;
    public UnityEngine.Purchasing.ProductType purchaseableType;

}
