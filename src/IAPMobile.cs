using UnityEngine;

/// <summary>
/// in app purchases
/// </summary>
public class IAPMobile : MonoBehaviour
{
    public static IAPMobile instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// buy a product, onBuy runs only when it is paid
    /// </summary>
    public void Buy(string productId, System.Action onBuy)
    {
        Store.Purchase(productId, paid =>
        {
            if (paid)
                onBuy();
        });
    }
}
