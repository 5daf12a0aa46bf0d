/*
 * Magnet buff. On start it shows the HUD icon, sets the static isAttract flag and enables a
 * trigger child named "magnet" on the player car, creating it on first use. On end it clears the
 * flag, disables that child and hides the icon.
 */
using UnityEngine;
using DataAnalyze;
public class Magnet : SpBuff {
    public static bool isAttract = false;
    public Magnet()
    {
        SpriteName = "daoJu_CiTie";
        m_PlayerCar = PlayerManager.GetPlayer().CarBody;
    }
    public override void SpBuffStart()
    {
        ShowIcon();
        isAttract = true;
      
        Transform magTransform  = ToolDispose.GetChild(m_PlayerCar.transform, "magnet");
        if (magTransform==null)
        {
            GameObject magGo = new GameObject();
            magGo.transform.parent = m_PlayerCar.transform;
            magGo.transform.localPosition = Vector3.zero;
            magGo.transform.rotation =m_PlayerCar.transform.rotation;
            magGo.transform.localScale = Vector3.one;
            magGo.AddComponent<BoxCollider>();
            // The box is 20 units wide and 8 deep with its centre 4 ahead, so it covers from the
            // car to 8 units in front of it, on layer 16.
            magGo.GetComponent<BoxCollider>().size = new Vector3(20, 1, 8);
            magGo.GetComponent<BoxCollider>().center = new Vector3(0, 0.7f, 4);
            magGo.GetComponent<BoxCollider>().isTrigger=true;
            magGo.layer=16;
            magGo.name="magnet";
        }
        else {
            magTransform.gameObject.SetActive(true);
        }
 
    }
    public override void SpBuffEnd()
    {
        isAttract=false;
        // The flag is cleared even when there is no car to look in.
        if (m_PlayerCar==null)
        {
            return;
        }
        Transform magTransform = ToolDispose.GetChild(m_PlayerCar.transform, "magnet");
        if (magTransform != null)
        {
          magTransform.gameObject.SetActive(false);
        }
        HitIcon();
    }
}
