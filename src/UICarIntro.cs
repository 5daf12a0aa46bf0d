/*
 * Puts a car's description text into the intro panel's label.
 */
using UnityEngine;

public class UICarIntro : UIBase
{
    public UISprite girl;
    public UILabel info;
    public void Show(string description)
    {
        info.text = description;
    }
}
