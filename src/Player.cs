/*
 * Builds the race car's object tree and swaps which model under CarBody is active. TryTransorm
 * shows the robot form, creating it only once. StopTransorm returns to the car model. MeshModel
 * always points at whichever model is active.
 */
using UnityEngine;

/// <summary>
/// The player's car in the race: CarBody (with "Pivot") holds MeshModel, the car model or, after
/// TryTransorm, its robot form.
/// </summary>
public class Player
{
    public GameObject CarBody = new GameObject("PlayerCar");
    public GameObject MeshModel;

    private readonly GameObject carModel;
    private readonly int robotId;
    private GameObject robotModel;

    internal Player(int modelId, int robotId)
    {
        this.robotId = robotId;
        Transform pivot = new GameObject("Pivot").transform;
        pivot.parent = CarBody.transform;
        // The pivot sits one unit above the body's origin.
        pivot.localPosition = Vector3.up;
        carModel = MeshModel = MakeModel(modelId);
    }

    public bool TryTransorm()
    {
        // A robot id of 0 means there is no robot form, so nothing changes.
        if (robotId == 0)
        {
            return false;
        }
        if (robotModel == null)
        {
            robotModel = MakeModel(robotId);
        }
        carModel.SetActive(false);
        robotModel.SetActive(true);
        MeshModel = robotModel;
        return true;
    }

    public void StopTransorm()
    {
        // Expects TryTransorm to have succeeded first; before that, robotModel is still null.
        robotModel.SetActive(false);
        carModel.SetActive(true);
        MeshModel = carModel;
    }

    private GameObject MakeModel(int modelId)
    {
        // Loads the model's prefab by its asset path, instantiates it under CarBody and zeroes its
        // local pose.
        GameObject model = AssetManager.LoadRightNow(ModelManager.GetAssetPath(modelId), -1).CreateGameObject();
        model.transform.parent = CarBody.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;
        return model;
    }
}
