/*
 * Sets a sprite image by name and toggles the whole panel object on or off.
 */
using UnityEngine;

public class SellCarDescriptionPart : MonoBehaviour
{
    public UIFlipIn flipIn;
    public UISprite sprite;
    public void FlipShow(string img)
    {
        sprite.spriteName = img;
    }
    public void SetVisible(bool value)
    {
        gameObject.SetActive(value);
    }
}
