/*
 * Displays one achievement: Init sets its text once, then UpdateUI reads the saved unlock flag and
 * dims the icon to half grey while locked.
 */
using UnityEngine;

public class AchievementSlot : MonoBehaviour {

    public UISprite icon;
    public UILabel title;
    public UILabel description;

    private AchievementData achievement;
    private bool isLocked = true;


    public bool IsLocked { get { return isLocked; } set { isLocked = value; } }

    public void Init(AchievementData data)
    {
        achievement = data;
        title.text = data.Title;
        description.text = data.Description;
    }

    public void UpdateUI()
    {
        // Needs Init first; the type's enum value indexes the saved flags array.
        IsLocked = !Data.Persistent.achievements[(int)achievement.type];
        if (IsLocked)
        {
            icon.color = new Color(.5f, .5f, .5f, .5f);
        }
        else
        {
            icon.color = new Color(1, 1, 1, 1);
        }
    }
}
