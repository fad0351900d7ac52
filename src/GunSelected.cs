using UnityEngine;

/// <summary>
/// Equips the weapon saved in PlayerPrefs by switching on its slot in weaponOrder.
/// </summary>
public class GunSelected : MonoBehaviour {
	public PlayerWeapons _PlayerWeapon;
	// Use this for initialization
	void Start () {
		print ("Gun" + PlayerPrefs.GetString ("GUN"));
		// Writes the key back with its own value; a missing key becomes stored as an empty string.
		PlayerPrefs.SetString ("GUN", PlayerPrefs.GetString ("GUN"));
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame; the name and the index "G" are alternatives, checked in order. The
		// menu saves the short gun as "G" 0, also the default when the key is absent.
		if (PlayerPrefs.GetString ("GUN") == "M1911") {
			// Weapon slots start at 2: "G" index k maps to weaponOrder[k+2], but the short gun's
			// 0 maps to weaponOrder[3], so the array needs at least 9 entries.
			_PlayerWeapon.firstWeapon=2;
			_PlayerWeapon.weaponOrder [2].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [2].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "SHORTGUN" ||PlayerPrefs.GetInt ("G") == 0) {
			_PlayerWeapon.firstWeapon=3;
			_PlayerWeapon.weaponOrder [3].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [3].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "MP5" ||PlayerPrefs.GetInt ("G") == 2) {
			_PlayerWeapon.firstWeapon=4;
			_PlayerWeapon.weaponOrder [4].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [4].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "AK47" ||PlayerPrefs.GetInt ("G") == 3) {
			_PlayerWeapon.firstWeapon=5;
			_PlayerWeapon.weaponOrder [5].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [5].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "M4" || PlayerPrefs.GetInt ("G") == 4) {
			_PlayerWeapon.firstWeapon=6;
			_PlayerWeapon.weaponOrder [6].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [6].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "SNIPER" ||PlayerPrefs.GetInt ("G") == 5) {
			_PlayerWeapon.firstWeapon=7;
			_PlayerWeapon.weaponOrder [7].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [7].GetComponent<WeaponBehavior> ().haveWeapon = true;
		} else if (PlayerPrefs.GetString ("GUN") == "BOW" ||PlayerPrefs.GetInt ("G") == 6) {
			_PlayerWeapon.firstWeapon=8;
			_PlayerWeapon.weaponOrder [8].gameObject.SetActive (true);
			_PlayerWeapon.weaponOrder [8].GetComponent<WeaponBehavior> ().haveWeapon = true;
		}
			
	}
}
