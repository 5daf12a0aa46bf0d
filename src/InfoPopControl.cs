/*
 * Fills and pops the shared bulletin popup, either from cached per-type texts or from a caller's
 * title and content. Pop(type) builds a missing entry from the MainConfig row whose id is the
 * type's integer value and caches it, so later pops reuse it. Load(info, type) can place or
 * replace an entry beforehand. The bulletin is looked up from UIManager on first use.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 说明弹出控制
/// </summary>
public class InfoPopControl : MonoBehaviour
{
    public static InfoPopControl instance = null;

    private UIBulletin bulletin;
    private Dictionary<InfoPopType, PopInfo> infos;

    void Awake()
    {
        // Singleton: the last Awake wins, and Pop calls elsewhere go through this instance.
        instance = this;
        infos = new Dictionary<InfoPopType, PopInfo>(3);
    }

    PopInfo Load(MainConfig config, string extra)
    {
        PopInfo info = new PopInfo();
        info.title = config.Des;
        string content = config.StrValue + extra;
        // Turns the two-character sequence backslash-n in config text into real line breaks.
        content = content.Replace("\\n", "\n");
        info.content = content;
        return info;
    }


    public void Load(PopInfo info, InfoPopType type)
    {
        if (infos.ContainsKey(type))
        {
            infos[type] = info;
        }
        else
        {
            infos.Add(type, info);
        }
    }

    public void Pop(InfoPopType type)
    {
        if (bulletin == null)
        {
            bulletin = UIManager.GetUI<UIBulletin>();
        }
        if (!infos.ContainsKey(type))
        {
            MainConfig config = CsvTable<MainConfig>.GetRow((int)type);
            string ext = string.Empty;
            // Only the About text gets the bundle version appended to its config text.
            if (type == InfoPopType.About)
            {
                ext = CurrentBundleVersion.version;
            }
            infos.Add(type, Load(config, ext));
        }
        PopInfo info = infos[type];
        bulletin.titleLabel.text = info.title;
        bulletin.contentLabel.text = info.content;
        WindowPop.instance.PopIn(bulletin.gameObject);
        bulletin.FixCollider();
    }

    public void Pop(string title, string content)
    {
        UIQuitDialog quit = UIManager.GetUI<UIQuitDialog>();
        // No bulletin is shown while the quit dialog is up.
        if (quit.InShowing())
        {
            return;
        }


        if (bulletin == null)
        {
            bulletin = UIManager.GetUI<UIBulletin>();
        }
        // Closes the current popup before filling and opening the bulletin.
        UIGlobal.PopOut();
        bulletin.titleLabel.text = title;
        bulletin.contentLabel.text = content;
        bulletin.FixCollider();
        WindowPop.instance.PopIn(bulletin.gameObject);
    }
}
