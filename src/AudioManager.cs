/*
 * Picks the AudioSource's clip from three flags. Start clears the flags and starts playback, and
 * AnimalSounds sets the clip by priority: attack, then run, then walk.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public bool Attack;
    public bool Run;
    public bool Walk;
    public AudioSource Audio;
   public AudioClip WalkSound;
    public AudioClip RunSound;
    public AudioClip AttackSound;

    // Use this for initialization
    void Start () {
        Attack = false;
        Run = false;
        Walk = false;
        Audio.Play();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void AnimalSounds()
    {
        // If no flag is set, the clip stays as it was.
        if (Attack == true)
        {
            Audio.clip = AttackSound;
        }
        else if (Run == true)
        {
            Audio.clip = RunSound;
        }
        else if (Walk == true)
        {
            Audio.clip = WalkSound;
        }
      
        

    }

    
}
