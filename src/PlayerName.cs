using UnityEngine;

/// <summary>
/// Names typed in the name scenes. Click's Play handlers write them, and the match managers show
/// them in the texts tagged P1Name to P4Name. Static, so they carry over into the match scene.
/// </summary>
public class PlayerName : MonoBehaviour
{
    public static string p1;
    public static string p2;
    public static string p3;
    public static string p4;
}
