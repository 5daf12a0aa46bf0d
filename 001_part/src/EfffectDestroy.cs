using UnityEngine;

/// <summary>
/// Destroys its effect's object when it has been enabled for its life time; disabling it keeps the
/// effect for reuse.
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
