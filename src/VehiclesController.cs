using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One vehicle object per VehicleType, in the enum's order; only the current one is shown.
/// </summary>
public class VehiclesController : MonoBehaviour
{
    public List<GameObject> vehicles;

    public VehicleType CurrentVehicleType { get; private set; }

    public GameObject CurrentVehicle
    {
        get { return vehicles[(int) CurrentVehicleType]; }
    }

    /// <summary>
    /// Shows the first vehicle where it stands.
    /// </summary>
    public void Init()
    {
        vehicles.ForEach(vehicle => vehicle.SetActive(false));
        ShowVehicle(0, vehicles[0].transform);
    }

    public void ShowVehicle(VehicleType vehicleType, Transform spawnPoint)
    {
        CurrentVehicle.SetActive(false);
        CurrentVehicleType = vehicleType;
        CurrentVehicle.transform.position = spawnPoint.position;
        CurrentVehicle.transform.rotation = spawnPoint.rotation;
        CurrentVehicle.SetActive(true);
    }

    /// <summary>
    /// The next and previous vehicles take the current one's place, wrapping around the list.
    /// </summary>
    public void ShowNextVehicle()
    {
        ShowVehicle((VehicleType) (((int) CurrentVehicleType + 1) % vehicles.Count), CurrentVehicle.transform);
    }

    public void ShowPreviousVehicle()
    {
        ShowVehicle((VehicleType) (((int) CurrentVehicleType + vehicles.Count - 1) % vehicles.Count), CurrentVehicle.transform);
    }
}
