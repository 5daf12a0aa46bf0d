/*
 * Base of the special buffs: empty start and end hooks for subclasses to override, plus ShowIcon
 * and HitIcon, which show and hide the one shared HUD icon.
 */
using UnityEngine;

public  class SpBuff  {

    public  GameObject m_PlayerCar;
    public virtual void SpBuffStart()
    {
       

    }
    public virtual void SpBuffEnd()
    {
       

    }
    public string SpriteName;
  

    public void ShowIcon()
    {
        //显示图标
        HUDRoot.BuffIcon.SetActive(true);
        HUDRoot.SetIconSprite(SpriteName);
        // Needs m_PlayerCar to be set; without a "Pivot" child, the icon keeps its previous
        // target.
        Transform pivot = ToolDispose.GetChild(m_PlayerCar.transform, "Pivot");
        if (pivot)
        {
            HUDRoot.SetIconInfo(pivot);
        }
    }
    public void HitIcon()
    {
        HUDRoot.BuffIcon.SetActive(false);
    }
}
