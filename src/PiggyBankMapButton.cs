using UnityEngine;

/// <summary>
/// the map button that opens the piggy bank
/// </summary>
public class PiggyBankMapButton : MonoBehaviour
{
    public static PiggyBankMapButton instance;

    void Awake()
    {
        instance = this;
    }
}
