/*
 * On Awake, stores the HUD root in the static go and creates one shared, hidden buff icon under it
 * from a Resources prefab. The static setters retarget and reskin that icon, so Awake must have
 * run first.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Examples/HUD Root")]
public class HUDRoot : MonoBehaviour
{
	public static GameObject go;
    public static GameObject BuffIcon;
    private  string m_Path="BuffIcon/Icon";
 	void Awake ()
    {
        go = gameObject;
        BirthIcon();
	}
    //生成图标
    private void BirthIcon()
    {
        BuffIcon = Instantiate(Resources.Load(m_Path)) as GameObject;
        BuffIcon.transform.parent = go.transform;
        BuffIcon.AddComponent<UIFollowTarget>();
        BuffIcon.transform.localScale = Vector3.one;
        BuffIcon.name = "BuffIcon";
        BuffIcon.SetActive(false);
    }
    //设置图标信息
   public  static void SetIconInfo(Transform pTrans)
    {
        // The icon follows pTrans, replacing any earlier target.
        BuffIcon.GetComponent<UIFollowTarget>().target = pTrans;
    }
    //设置图标Sptite

    public  static void  SetIconSprite(string pSpriteName)
    {
        // Does nothing when the icon's root has no UISprite; MakePixelPerfect then resizes the
        // sprite to its native size.
        UISprite pSprite = BuffIcon.GetComponent<UISprite>();
        if (!pSprite)
        {
            return;
        }
        pSprite.spriteName = pSpriteName;
        pSprite.MakePixelPerfect();
    }
}
