using UnityEngine;

/// <summary>
/// Destroys its effect after it has been enabled for a while.
/// </summary>
public class EfffectDestroy : MonoBehaviour
{
    [SerializeField]
    private float life = 2f;
    private float past;

    void Update()
    {
        past += Time.deltaTime;
        if (past >= life)
        {
            Destroy(gameObject);
        }
    }
}
