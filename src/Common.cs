using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// the common UI
/// </summary>
public class Common : MonoBehaviour
{
    public static Common instance;

    public Text CurrencyText;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// show the player's currency
    /// </summary>
    public void RefreshCurrency(int amount, bool animate)
    {
        CurrencyText.text = PlayerPrefs.GetInt("cur").ToString();
    }
}
