/*
 * Global on/off flags for sound effects and music, both starting on.
 */
using UnityEngine;

public class Audio:MonoBehaviour
{
    public static bool sound=true;
    public static bool music=true;
}
