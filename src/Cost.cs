using UnityEngine;

/// <summary>
/// Remembers the currency type and amount last shown, so a purchase uses exactly what was
/// displayed.
/// </summary>
public class Cost : MonoBehaviour
{
    public UILabel countLabel;
    public UISprite sprite;
    public MoneyType type { get; private set; }
    public int count { get; private set; }
    public void Show(MoneyType type, int count)
    {
        this.type = type;
        this.count = count;
        sprite.spriteName = UIGlobal.GetCurrencySpriteName((int)type);
        countLabel.text = count.ToString();
    }
}
