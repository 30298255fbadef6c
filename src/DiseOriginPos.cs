/*
 * Fixed board positions for each colour's dice, chosen by ShuffleDice by turn. D1 and D2 are where
 * the two rolled dice appear, and the Dise spot lies between them on x. Yellow and Blue sit at z
 * 16.5 and Green and Red at -1.569.
 */
using UnityEngine;

public class DiseOriginPos : MonoBehaviour
{
    public static Vector3 DiseYellow = new Vector3(10.57f, 0, 16.5f);
    public static Vector3 D1Yellow = new Vector3(9.9f, 0, 16.5f);
    public static Vector3 D2Yellow = new Vector3(11.31f, 0, 16.5f);

    public static Vector3 DiseGreen = new Vector3(4.36f, 0, -1.569f);
    public static Vector3 D1Green = new Vector3(3.7f, 0, -1.569f);
    public static Vector3 D2Green = new Vector3(5.12f, 0, -1.569f);

    public static Vector3 DiseRed = new Vector3(10.57f, 0, -1.569f);
    public static Vector3 D1Red = new Vector3(9.9f, 0, -1.569f);
    public static Vector3 D2Red = new Vector3(11.31f, 0, -1.569f);

    public static Vector3 DiseBlue = new Vector3(4.36f, 0, 16.5f);
    public static Vector3 D1Blue = new Vector3(3.7f, 0, 16.5f);
    public static Vector3 D2Blue = new Vector3(5.12f, 0, 16.5f);
}
