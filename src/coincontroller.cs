using UnityEngine;

/// <summary>
/// The shared coin balance. The shops and screens load it from "money" and show it; the mini-games
/// add their score to it and save it back under "money".
/// </summary>
public class coincontroller : MonoBehaviour
{
    public static int coinAmount;
}
