// Stand-in for the first-person player package: the player's hit points, the weapon slots and
// each weapon's ownership flag. There is no movement, aiming or shooting.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
    public float hitPoints = 100f;

    public void ApplyDamage(float damage) { hitPoints -= damage; }
}

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
    public GameObject[] weaponOrder;
}

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
