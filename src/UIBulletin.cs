/*
 * Popup holding a scrollable title and content text. OnLoad records the panel's starting position
 * and each OnEnable restores it with a zero clip offset, so every opening starts at the top.
 * FixCollider resizes the content collider after the text changes.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// 公告栏
/// </summary>
public class UIBulletin : UIPopup
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UIPanel panel;
    private Vector3 srcPos;

    public override void OnLoad()
    {
        base.OnLoad();
        srcPos = panel.transform.localPosition;

    }

    void OnEnable()
    {

        panel.clipOffset = Vector2.zero;
        panel.transform.localPosition = srcPos;
    }

    public void Replace(XmlNode root)
    {
        titleLabel.text = XMLManager.GetStr(root, "title", string.Empty);
        // Content font size defaults to 30 when the XML lacks it.
        contentLabel.fontSize = XMLManager.GetInt(root, "fontSize", 30);
        contentLabel.text = XMLManager.GetStr(root, "content", string.Empty);
    }


    /// <summary>
    /// 为 0 则使用默认大小,不小于0 
    /// </summary>
    public int ContentFontSize
    {
        set
        {
            // Zero or less selects the default size 25.
            if ( value <= 0 )
            {
                value = 25;
            }
            contentLabel.fontSize = value;
        }
    }

    public void FixCollider()
    {
        contentLabel.ResizeCollider();
    }
}
