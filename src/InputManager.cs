/*
 * Static input slots that scripts share: the clicked button, stick pitch and roll, and the look
 * direction.
 */
using UnityEngine;

public static class InputManager {
	public static string clickedButton;
	public static float pitch, roll;
	public static Vector2 lookDirection;
}
