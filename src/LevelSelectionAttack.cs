using UnityEngine;

public class LevelSelectionAttack : MonoBehaviour
{
	// Set by the level-selection screen before the level scene loads; Gamecontroller2 sets up this level.
	public static int LevelNo;
}
