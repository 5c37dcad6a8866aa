using UnityEngine;

/// <summary>
/// The jump game's countdown; jumping1 adds 5 for each clock picked up.
/// </summary>
public class CameraFellow : MonoBehaviour
{
    public static float currCountdownValue;
}
