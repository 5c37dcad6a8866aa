using UnityEngine;

/// <summary>
/// The meat chosen for the dish, read by platedrag and meetorchicken: 1 meat, 2 chicken.
/// </summary>
public class meetdrag : MonoBehaviour
{
    public static int meetactive;
}
