/*
 * Builds a table of Option rows from pooled instances and forwards their clicks as one onClick
 * event carrying the choice number. Start resolves the pool and prefab by name, finds a child
 * Table if none is assigned, and generates three sample options. GenerateOptions appends to what
 * is already shown, so Unload must run first to replace the list.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;
using System;

public class UIOption : MonoBehaviour
{
    public string prefabName = "Option";
    public string poolName = "UIPool";
    public event Action<int> onClick;
    SpawnPool pool;
    Transform prefab;
    List<Transform> widgets;

    public UITable table;
	
    void Start()
    {
        pool = PoolManager.Pools[poolName];
        prefab = pool.prefabs[prefabName];
        if (table==null)
        {
            table = transform.Find("Table").GetComponent<UITable>();
        }
        OptionData[] sample = new OptionData[3];
        sample[0].choice = 1;
        sample[0].content = "choose to follow";
        sample[1].choice = 2;
        sample[1].content = "kill the enemey";
        sample[2].choice = 3;
        sample[2].content = "screaming and escape!";
        GenerateOptions(sample);
    }

    void Update()
    {
    }

    /// <summary>
    /// 生成选项
    /// </summary>
    public void GenerateOptions(OptionData[] datas)
    {
        //当此数组为空时说明是初次创建
        if (widgets==null)
        {
            widgets = new List<Transform>(datas.Length);
        }
        

        //从blueprint里实例化一个prefab
        for (int i = 0; i < datas.Length; i++)
        {
            // Each option comes from the pool, is placed under the table and subscribed to before
            // its data is set.
            Transform widget = pool.Spawn(prefab);
            Addchild(widget, table.transform);
            widget.gameObject.name = "Option" + i;
            Option comp = widget. GetComponent<Option>();
            comp.onClick+=OnClickOption;
            comp.Set(datas[i]);
            widgets.Add(widget);
        }
        // Asks the table to lay out the new rows.
        table.repositionNow = true;
    }

    void Addchild(Transform child, Transform parent)
    {
        // Resets the local transform and copies the parent's layer so the spawned row renders with
        // the table's UI.
        child.parent = parent;
        child.localPosition = Vector3.zero;
        child.localRotation = Quaternion.identity;
        child.localScale = Vector3.one;
        child.gameObject.layer = parent.gameObject.layer;
    }

    void OnClickOption(int choice)
    {
        if (onClick!=null)
        {
            onClick(choice);
        }
    }

    /// <summary>
    /// 卸载并清除原有数据
    /// </summary>
    public void Unload()
    {
        for (int i = 0; i < widgets.Count; i++)
        {
            // Unsubscribes before despawning, so a reused instance does not keep calling this
            // list.
            widgets[i].GetComponent<Option>().onClick -= OnClickOption;
            pool.Despawn(widgets[i]);
        }
        widgets.Clear();
    }
}
