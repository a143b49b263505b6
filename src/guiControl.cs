using UnityEngine;

/// <summary>
/// Leaves the divisors that size a texture as Screen.width / ydashval by Screen.width / zval, so that it
/// keeps the share of the screen it had on the reference screen.
/// </summary>
public class guiControl {
	public static float ydashval, zval;

	public static void buttoncalculations(float width, float height, float refWidth, float refHeight) {
		ydashval = refWidth / width;
		zval = Screen.width * refHeight / (height * Screen.height);
	}
}
