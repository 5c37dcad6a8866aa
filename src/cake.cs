using UnityEngine;

/// <summary>
/// Cake-jump mini-game flags, read and cleared by the shops' Update: replycakejump relaunches the
/// game, minigame brings back the main canvas.
/// </summary>
public class cake : MonoBehaviour
{
    public static bool replycakejump;
    public static bool minigame;
}
