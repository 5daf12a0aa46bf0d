/*
 * Shield buff: only raises the static m_IsShield flag on start and lowers it on end; it sets
 * SpriteName but shows no icon.
 */
using UnityEngine;

public class Shield :SpBuff  {

    public Shield()
    {
        SpriteName = "daoJu_FangHu";
        m_PlayerCar = PlayerManager.GetPlayer().CarBody;
    }
   
    public  static bool  m_IsShield=false;
    public override void SpBuffStart()
    {
        m_IsShield = true;
    }
    public override void SpBuffEnd()
    {
        m_IsShield = false;
        if (m_PlayerCar == null)
        {
            return;
        }
    }
 
}
