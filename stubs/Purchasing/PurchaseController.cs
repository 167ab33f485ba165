// Stand-in for the billing service: every purchase is answered unpaid, a restore finds nothing, and
// nothing is ever granted.
using UnityEngine;

public class PurchaseController
{
    public static PurchaseController Instance = new PurchaseController();

    public void BuyProduct(int index) { Debug.Log("Billing: product " + index + " not bought (unpaid)"); }
    public void RestoreProduct() { Debug.Log("Billing: nothing to restore"); }
}
