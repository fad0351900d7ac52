/*
 * Shows the mission briefing for the chosen level. Start reads the static LevelSelection.Levelno
 * once and writes the matching text into the description Text. Levels 1 to 10 get kill objectives,
 * and 11 to 15 get a time, bullet and required-score summary. Level 111 also replaces the
 * TargetDes heading.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionDescription : MonoBehaviour {
    public Text description;
    public Text TargetDes;
    // Use this for initialization
    void Start () {
		// Levelno is read only here, so a level change after Start leaves the old briefing on
		// screen. A number that matches no branch, such as 0 or 16, leaves both Text fields as the
		// scene set them.
		if(LevelSelection.Levelno == 1)
		{
			description.text = "•Kill 1 Crocodile silently";
		}	
		else if(LevelSelection.Levelno ==2)
		{
			description.text = "•Kill 2 Crocodile but Don't try to anger the beast";
		}
		else if(LevelSelection.Levelno ==3)
		{
			description.text = "•Kill 3 Crocodile,Walking Crocodile can Attack on you";
		}
		else if(LevelSelection.Levelno ==4)
		{
			description.text = "• Kill 2 Running Crocodile";
		}else if(LevelSelection.Levelno ==5)
		{
			description.text = "•Kill 3 Crocodile Before they kill you";
		}else if(LevelSelection.Levelno ==111)
		{
			// Only this branch writes TargetDes; every other level keeps the heading from the
			// scene.
			TargetDes.text = "Bonus Level";
			description.text = "• Shoot multiple objects to complete this bonus level.\n\n• Limited bullets and time.\n\n• Collect maximum score to unlock new weapons";
		}
		else if(LevelSelection.Levelno ==6)
		{
			description.text = "•Kill 2 Crocodile before they kill innocent animal";
		}else if(LevelSelection.Levelno ==7)
        {
			description.text = "•Kill 2 Crocodile";
		}else if(LevelSelection.Levelno ==8)
		{
			description.text = "•Kill 3 Crocodile";
		}else if(LevelSelection.Levelno ==9)
		{
			description.text = "•Kill 3 Crocodile before they kill innocent animals";
		}else if(LevelSelection.Levelno==10)
		{
			description.text = "•Kill 3 Crocodile";
		}
		else if(LevelSelection.Levelno==11)
		{
			// The runs of spaces line the three values up in one column, so renaming a label means
			// re-padding its row.
			description.text = "• TIME:                          90\n\n• BULLETS:                    50\n\n• REQUIRED SCORE:  250";
		}else if(LevelSelection.Levelno==12)
		{
			description.text = "• TIME:                          150\n\n• BULLETS:                    35\n\n• REQUIRED SCORE:  200";
		}else if(LevelSelection.Levelno==13)
		{
			description.text = "• TIME:                          120\n\n• BULLETS:                    30\n\n• REQUIRED SCORE:  200";
		}else if(LevelSelection.Levelno==14)
		{
			description.text = "• TIME:                          130\n\n• BULLETS:                    30\n\n• REQUIRED SCORE:  150";
		}else if(LevelSelection.Levelno==15)
		{
			description.text = "• TIME:                          130\n\n• BULLETS:                    38\n\n• REQUIRED SCORE:  224";
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
