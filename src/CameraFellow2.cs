using UnityEngine;

/// <summary>
/// Cloud-jump mini-game flags, read and cleared by the shops' Update: replycloudjump relaunches the
/// game, miniGame brings back the main canvas.
/// </summary>
public class CameraFellow2 : MonoBehaviour
{
    public static bool replycloudjump;
    public static bool miniGame;
}
