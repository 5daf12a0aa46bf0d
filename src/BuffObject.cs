/*
 * Places a cube tagged "Buff" and named after the buff id at height 1, spaced 50 units apart along
 * z by index; for i = 2 it sits at z = 150.
 */
using UnityEngine;

public class BuffObject {

    public int BuffId;
    private GameObject m_BuffModel;
    private CarMove m_CarMove;
    public BuffObject(int pBuffId,int i)
    {
        BuffId= pBuffId;
        CreateBuff(pBuffId,i);
    }
    public void CreateBuff(int pBuffId,int i)
    {
        GameObject card = GameObject.CreatePrimitive(PrimitiveType.Cube);
        card.name = pBuffId.ToString();
        card.tag = "Buff";
        card.transform.position = new Vector3(0, 1, 50+50*i);
    }
}
