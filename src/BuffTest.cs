/*
 * Debug driver: keys 1 to 3 use three fixed buff ids through BuffManager, and key 4 activates the
 * AchUIMgr interface object when one exists.
 */
using UnityEngine;

public class BuffTest : MonoBehaviour {

    public GameObject Target;

    private float EndPos = 0;
    // Use this for initialization
    void Start () {
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
           BuffManager.Instance.UseBuff(1005);
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            BuffManager.Instance.UseBuff(1001);
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            BuffManager.Instance.UseBuff(1006);
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            // Key 4 does nothing when GetUI yields no object.
            GameObject pAchui = UIManager.GetUI<AchUIMgr>().gameObject;
            if (pAchui)
            {
                pAchui.SetActive(true);
            }
            else {
                return;
            }
          
        }
      
	} 

   
    private void CreateBuffObj()
    {
    }
}
