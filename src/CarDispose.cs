/*
 * Switches every material on a car model and all its child renderers, including inactive ones, to
 * the Custom/CarFlash shader.
 */
using UnityEngine;

public class CarDispose
{
    public static void ToFlashShader(Transform model)
    {
        Shader flash = Shader.Find("Custom/CarFlash");
        foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material material in renderer.materials)
            {
                material.shader = flash;
            }
        }
    }
}
