// Stand-in for the weapon script the game is built on (outside code, not in this repository): only whether
// the player owns the weapon, which the level controller sets from PlayerPrefs.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public bool haveWeapon;
}
