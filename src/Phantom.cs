/*
 * Phantom buff: sets the static isPhantom flag and draws the player mesh with an additive particle
 * shader while active. The constructor copies the material of the model's "Mesh" child, so that
 * child and its renderer must exist.
 */
using UnityEngine;

public class Phantom : SpBuff
{
    public static bool isPhantom = false;
    private Material m_CurMat;
    private Shader m_CurShader;
    private Shader m_RepShader;
    private Transform m_MatTrans;
    public Phantom()
    {
        m_PlayerCar = PlayerManager.GetPlayer().MeshModel;
        m_MatTrans = ToolDispose.GetChild(m_PlayerCar.transform, "Mesh");
        m_CurMat = new Material(m_MatTrans.renderer.material);
        m_RepShader = Shader.Find("Mobile/Particles/Additive");
    }
    public override void SpBuffStart()
    {
        isPhantom = true;
        // The copy is assigned first, so the shader swap applies to that copy.
        m_MatTrans.renderer.material = m_CurMat;
        m_MatTrans.renderer.material.shader = m_RepShader;
        base.SpBuffStart();
    }
    public override void SpBuffEnd()
    {
        isPhantom = false;
        m_MatTrans.renderer.material = m_CurMat;
        base.SpBuffEnd();
    }
}
