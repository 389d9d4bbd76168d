/*
 * Static settings shared across the app: a debug flag, frame limits and blink time.
 */
using UnityEngine;

public class GameConfig
{
    public static bool isDebug = true;
	public static int Max_frame_Cell_division = 80;
	public static int Max_frame_ovid_pattern = 12;
	public static float btnBlinkTime = 0.7f;
}
