using UnityEngine;

/// <summary>
/// The player's car in the race: CarBody is the root (with the child "Pivot" that icons follow),
/// MeshModel the model shown under it: the car (with its "Mesh"), or after TryTransorm the car's
/// robot form (with "body" and "Fx").
/// </summary>
public class Player
{
    public GameObject CarBody;
    public GameObject MeshModel;

    private readonly GameObject carModel;
    private readonly int transformModelId;
    private GameObject robotModel;

    internal Player(int modelId, int transformId)
    {
        transformModelId = transformId;
        CarBody = new GameObject("PlayerCar");
        GameObject pivot = new GameObject("Pivot");
        pivot.transform.parent = CarBody.transform;
        pivot.transform.localPosition = Vector3.up;
        carModel = MakeModel(modelId);
        MeshModel = carModel;
    }

    public bool TryTransorm()
    {
        if (transformModelId == 0)
        {
            return false;
        }
        if (robotModel == null)
        {
            robotModel = MakeModel(transformModelId);
            if (robotModel == null)
            {
                return false;
            }
        }
        if (carModel != null)
        {
            carModel.SetActive(false);
        }
        robotModel.SetActive(true);
        MeshModel = robotModel;
        return true;
    }

    public void StopTransorm()
    {
        if (robotModel != null)
        {
            robotModel.SetActive(false);
        }
        if (carModel != null)
        {
            carModel.SetActive(true);
        }
        MeshModel = carModel;
    }

    private GameObject MakeModel(int modelId)
    {
        Model row = CsvTable<Model>.GetRow(modelId);
        if (row == null)
        {
            ToolLog.LogError(LogUser.All, "no model ", modelId);
            return null;
        }
        GameObject model = AssetManager.LoadRightNow(row.AssetPath, -1).CreateGameObject();
        if (model != null)
        {
            Transform t = model.transform;
            t.parent = CarBody.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
        }
        return model;
    }
}
