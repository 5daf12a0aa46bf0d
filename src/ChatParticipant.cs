using UnityEngine;

/// <summary>
/// Simple example script of how a chat participant can be attached to HUD display.
/// </summary>

[AddComponentMenu("NGUI/Examples/Chat Participant")]
public class ChatParticipant : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// Removes this component when no HUDRoot exists.
		if (HUDRoot.go == null)
		{
			Destroy(this);
			return;
		}
	}
    public GameObject  BirthIcon(string path, string pSpriteName)
    {
        // An existing BuffIcon child is destroyed first so repeated calls leave only one.
        Transform oldIcon = ToolDispose.GetChild(HUDRoot.go.transform, "BuffIcon");
        if (oldIcon)
        {
            GameObject.Destroy(oldIcon.gameObject);
        }
        GameObject icon = Instantiate(Resources.Load(path)) as GameObject;
        icon.transform.parent = HUDRoot.go.transform;
        icon.AddComponent<UIFollowTarget>().target = this.transform;
        icon.transform.localScale = Vector3.one;
        UISprite sprite = icon.GetComponentInChildren<UISprite>();
        if (!sprite)
        {
            // Returns null when the prefab has no UISprite; the created icon is then destroyed.
            GameObject.Destroy(icon);
            return null;
        }
        sprite.spriteName = pSpriteName;
        icon.name = "BuffIcon";
        return icon;
    }
}
