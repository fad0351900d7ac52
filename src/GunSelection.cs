/*
 * Drives a weapon-selection menu in which an integer index shows one weapon model, fills four stat
 * bars, highlights that weapon's button and saves the choice in PlayerPrefs under "GUN" and "G".
 * Start re-applies the saved index on later launches, or applies index 0 and sets "PlayCount" on
 * the first one. Update shows or hides the Next and Previous arrows from the scrollbar position,
 * and WeaponScrolButton moves that position in fixed steps. For indices 0 and 6, GunSelect also
 * sets the shared MenuManager.Forbidden flag from the saved "Animal" string. GoForHunt loads the
 * "Jungle" scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GunSelection : MonoBehaviour
{
    /// <summary>
    /// GunSelect plays the "GunMov" clip on this component for every handled index.
    /// </summary>
    public Animation Anim;
    public GameObject ShortGun;
    public GameObject MP5;
    public GameObject Ak47;
    public GameObject M4;
    public GameObject Sniper;
    /// <summary>
    /// The bow model has no matching button below, so selecting index 6 leaves all five buttons
    /// showing the unselected sprite.
    /// </summary>
    public GameObject Bow; 
    public Scrollbar WeaponScrol;
    public GameObject Next;
    public GameObject Previous;
    public AudioClip GunSway;
    public AudioClip swap;


    /// <summary>
    /// Start replaces whatever is assigned here with the AudioSource on the same GameObject.
    /// </summary>
    public AudioSource Audio;




    /// <summary>
    /// Stat bars whose fillAmount, a fraction from 0 to 1, is written by the *Des methods.
    /// </summary>
    public Image Damage; 
    public Image Force;
    public Image Range;
    public Image FireRate;
    /// <summary>
    /// GunSelect swaps these two sprites on the buttons so that at most one looks chosen.
    /// </summary>
    public Sprite unselected;
    public Sprite selected;
    public Button AK47;
    public Button M41;
    public Button Snipe1;
    public Button ShortGun1;
    public Button MP51;
    void Start()
    {
        Audio = GetComponent<AudioSource>();
        // GetInt returns the default 0 when the key is missing, so this branch runs only until
        // "PlayCount" has been set to 1.
        if (PlayerPrefs.GetInt("PlayCount", 0) == 0)
        {
            GunSelect(0);
            PlayerPrefs.SetInt("rateus", 0);
            PlayerPrefs.SetInt("PlayCount", 1);
        }
        else
        {
            // "G" holds the last index GunSelect stored; a missing key reads as 0.
            GunSelect(PlayerPrefs.GetInt("G"));
        }
    }
         //SHORTGUN
         public void M1911Des()
         {
        Damage.fillAmount = 0.2f;
        Force.fillAmount = 0.3f;
        Range.fillAmount = 0.3f;
        FireRate.fillAmount =0.5f;
	  }

         public void ShortGDes()
         {
        Damage.fillAmount = 0.9f;
        Force.fillAmount = 0.6f;
        Range.fillAmount = 0.2f;
        FireRate.fillAmount =0.3f;
	  }

     //MP
	     public void MPDes()
         {
        Damage.fillAmount = 0.6f;
        Force.fillAmount = 0.4f;
        Range.fillAmount = 0.7f;
        FireRate.fillAmount =1;
	  }
	  //AK47
	     public void AK47Des()
         {
        Damage.fillAmount = 1f;
        Force.fillAmount = 0.8f;
        Range.fillAmount = 0.7f;
        FireRate.fillAmount =0.9f;
	  }
	  //M4
	   public void M4Des()
         {
        Damage.fillAmount = 0.6f;
        Force.fillAmount = 0.5f;
        Range.fillAmount = 0.8f;
        FireRate.fillAmount =0.7f;
	  }
	  //SNIPER
	     public void SniperDes()
         {
        Damage.fillAmount = 0.9f;
        Force.fillAmount = 0.7f;
        Range.fillAmount = 1;
        FireRate.fillAmount =0.3f;
	  }
	   public void BowDes()
         {
        Damage.fillAmount = 0.4f;
        Force.fillAmount = 0.3f;
        Range.fillAmount = 0.2f;
        FireRate.fillAmount =0.4f;
	  }



    /// <summary>
    /// Scrollbar.value is clamped to the range 0 to 1, so the exact comparisons with 0 and 1 hold
    /// at the two ends and every other position falls into the last branch.
    /// </summary>
    void Update()
    {
        // At the start only Next is shown, and at the end only Previous.
        if (WeaponScrol.value == 0)
        {
            Previous.SetActive(false);
            Next.SetActive(true);
        }
        else if (WeaponScrol.value == 1)
        {
            Previous.SetActive(true);
            Next.SetActive(false);
        }
        else if (WeaponScrol.value > 0 && WeaponScrol.value < 1)
        {
            Previous.SetActive(true);
            Next.SetActive(true);
        }
    }

    /// <summary>
    /// Indices 0 to 6 are handled; any other value matches no case and changes nothing.
    /// </summary>
    public void GunSelect(int Gun)
    {


        switch (Gun)
        {
            case 0:

                // Forbidden is cleared only when the saved animal is "Zebra" or "Stag"; any other
                // value, including a missing key, sets it.
                if (PlayerPrefs.GetString("Animal") == "Zebra" || PlayerPrefs.GetString("Animal") == "Stag")
                {
                    MenuManager.Forbidden = false;
                }
                else
                {
                    MenuManager.Forbidden = true;
                }
         
                ShortGDes();
            // Both the name under "GUN" and the index under "G" are saved, so Start can restore
            // this case on the next launch.
            PlayerPrefs.SetString("GUN", "SHORTGUN");
                PlayerPrefs.SetInt("G", 0);
                Anim.Play("GunMov");

                ShortGun.SetActive(true);
                MP5.SetActive(false);
                Ak47.SetActive(false);
                M4.SetActive(false);
                Sniper.SetActive(false);
                Bow.SetActive(false);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = selected;
                MP51.GetComponent<Image>().sprite = unselected;
                break;

            // Case 1 shows the same weapon as case 0 but always clears Forbidden, and it stores 0
            // under "G", so after a restart Start runs case 0 and its animal check instead.
            case 1:
                MenuManager.Forbidden = false;
        
                ShortGDes();
            PlayerPrefs.SetString("GUN", "SHORTGUN");
                PlayerPrefs.SetInt("G", 0);
                Anim.Play("GunMov");

                ShortGun.SetActive(true);
                MP5.SetActive(false);
                Ak47.SetActive(false);
                M4.SetActive(false);
                Sniper.SetActive(false);
                Bow.SetActive(false);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = selected;
                MP51.GetComponent<Image>().sprite = unselected;
                break;

            case 2:
                MenuManager.Forbidden = false;  
                MPDes();
                PlayerPrefs.SetString("GUN", "MP5");
                PlayerPrefs.SetInt("G", 2);
                Anim.Play("GunMov");
                ShortGun.SetActive(false);
                MP5.SetActive(true);
                Ak47.SetActive(false);
                M4.SetActive(false);
                Sniper.SetActive(false);
                Bow.SetActive(false);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = unselected;
                MP51.GetComponent<Image>().sprite = selected;
                break;

            // The SetActive and sprite calls here run in a different order from the other cases,
            // but the end state is the same: one model active and one button selected.
            case 3:
                MenuManager.Forbidden = false;         
                AK47Des();
                PlayerPrefs.SetString("GUN", "AK47");
                PlayerPrefs.SetInt("G", 3);
                Anim.Play("GunMov");
                ShortGun.SetActive(false);
                MP5.SetActive(false);            
                Ak47.SetActive(true);
                AK47.GetComponent<Image>().sprite = selected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = unselected;
                MP51.GetComponent<Image>().sprite = unselected;
                M4.SetActive(false);
                Sniper.SetActive(false);
                Bow.SetActive(false);
                break;

            case 4:
                MenuManager.Forbidden = false;
                M4Des();
                PlayerPrefs.SetString("GUN", "M4");
                PlayerPrefs.SetInt("G", 4);
                Anim.Play("GunMov");
                ShortGun.SetActive(false);
                MP5.SetActive(false);
                Ak47.SetActive(false);
                M4.SetActive(true);
                Sniper.SetActive(false);
                Bow.SetActive(false);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = selected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = unselected;
                MP51.GetComponent<Image>().sprite = unselected;
                break;

            case 5:
                MenuManager.Forbidden = false;             
                SniperDes();
                PlayerPrefs.SetString("GUN", "SNIPER");
                PlayerPrefs.SetInt("G", 5);
                Anim.Play("GunMov");
                ShortGun.SetActive(false);
                MP5.SetActive(false);
                Ak47.SetActive(false);
                M4.SetActive(false);
                Sniper.SetActive(true);
                Bow.SetActive(false);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = selected;
                ShortGun1.GetComponent<Image>().sprite = unselected;
                MP51.GetComponent<Image>().sprite = unselected;
                break;

            // Uses the same animal check as case 0.
            case 6:
                if (PlayerPrefs.GetString("Animal") == "Zebra" || PlayerPrefs.GetString("Animal") == "Stag")
                {
                    MenuManager.Forbidden = false;
                }
                else
                {
                    MenuManager.Forbidden = true;
                }
                BowDes();
                PlayerPrefs.SetString("GUN", "BOW");
                PlayerPrefs.SetInt("G", 6);
                Anim.Play("GunMov");
                ShortGun.SetActive(false);
                MP5.SetActive(false);
                Ak47.SetActive(false);
                M4.SetActive(false);
                Sniper.SetActive(false);
                Bow.SetActive(true);
                AK47.GetComponent<Image>().sprite = unselected;
                M41.GetComponent<Image>().sprite = unselected;
                Snipe1.GetComponent<Image>().sprite = unselected;
                ShortGun1.GetComponent<Image>().sprite = unselected;
                MP51.GetComponent<Image>().sprite = unselected;
                break;




        }
    }
    public void GoForHunt()
    {
        // The scene is loaded by name, so "Jungle" must be in the build's scene list.
        Application.LoadLevel("Jungle");
    }
    /// <summary>
    /// Buttons pass "Next" or "Previous"; any other string matches no case and leaves the scrollbar
    /// where it is.
    /// </summary>
    public void WeaponScrolButton(string Button)
    {
        switch (Button)
        {
            case "Next":
                // Starting from 0, presses give 0.293, 0.586 and 0.879, and the fourth gives
                // 1.172, which is clamped to 1, so four presses reach the end and Update then
                // hides Next.
                WeaponScrol.value += 0.293f;
                break;
            case "Previous":
                // Starting from 1, presses give 0.707, 0.414 and 0.121, and the fourth gives
                // -0.172, which is clamped to 0.
                WeaponScrol.value -= 0.293f;
                break;

        }
    }
    public void GunSwaySound()
    {
        // PlayOneShot at volume 1 lets repeated calls overlap rather than cut off the clip already
        // playing.
        Audio.PlayOneShot(GunSway, 1f);
    }
}
