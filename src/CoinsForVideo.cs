using UnityEngine;

/// <summary>
/// Sits on the video-for-coins menu; the menu's buttons call the controller.
/// </summary>
public class CoinsForVideo : MonoBehaviour
{
}
