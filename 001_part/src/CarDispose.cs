using UnityEngine;

/// <summary>
/// Treatments of car models.
/// </summary>
public class CarDispose
{
    private const string FlashShader = "Custom/CarFlash";

    public static void ToFlashShader(Transform model)
    {
        if (model == null)
        {
            return;
        }
        Shader flash = Shader.Find(FlashShader);
        Renderer[] renderers = model.GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            Material[] materials = renderers[i].materials;
            for (int j = 0; j < materials.Length; j++)
            {
                if (materials[j] != null)
                {
                    materials[j].shader = flash;
                }
            }
        }
    }
}
