/*
 * Holds the animal-selection screen's references and moves the animal list's scrollbar for the
 * Next and Previous buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AnimalSelection : MonoBehaviour
{
    public Animation Anim;
    public GameObject Zebra;
    public GameObject Boar;
    public GameObject Bear;
    public GameObject Stag;
    public AudioSource Audio;
    public Image Power;
    public Image Speed;
    public Image Weight;
    public Image Complexity;
    public Scrollbar ButtonSlider;

    public LevelSelection _LevelSelection;
    public static string LoadScene;
    public GameObject Next;
    public GameObject Previous;
    public Sprite unselected;
    public Sprite selected;
    // Use this for initialization
    void Start()
    {
        // Caches the LevelSelection on this same object; GetComponent gives null if there is none.
        _LevelSelection = GetComponent<LevelSelection>();
    }

    public void animalSlider(string Button)
    {

        switch (Button)
        {
            case "Next":
                // Each press moves 0.228, so four Next presses from 0 reach 0.912. Any other
                // button string changes nothing.
                ButtonSlider.value += 0.228f;
                break;
            case "Previous":
                ButtonSlider.value -= 0.228f;
                break;

        }

    }

}
