// Stand-in for the FPS player script the game is built on (outside code, not in this repository): only the
// flag the level controller reads. While check is true, the controller keeps the health bar full.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public static bool check;
}
