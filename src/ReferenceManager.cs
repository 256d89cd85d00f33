/*
 * Holds the components of the vehicle chosen in VehicleSelection, so other scripts reach them
 * through ReferenceManager.I. Start reads them at once and again one second later, and
 * RefreshRefrences re-reads them on demand. The gas and brake methods forward to whichever
 * CarControl was read last.
 */
using UnityEngine;
using System.Collections;

public class ReferenceManager : ALRORIOSingleton<ReferenceManager>
{
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public CarControl carControl;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public Player_Health playerHealth;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public Player player;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public ScoreSystem scoreSystem;
    [Tooltip("These are the references to the current vehicle as each vehicle has its own scripts")]
    public JetSoundController jetSounds;

    public void Start()
    {
        StartCoroutine(WaitToGetReferences());
        RefreshRefrences();
    }

    IEnumerator WaitToGetReferences()
    {
        // WaitForSeconds uses scaled time, so this read waits while Time.timeScale is 0.
        yield return new WaitForSeconds(1);
        RefreshRefrences();
    }

    public void RefreshRefrences()
    {
        // GetComponent gives null for any component the vehicle lacks, and callers then throw when
        // they use it.
        carControl = VehicleSelection.I.SelectedVehicle.GetComponent<CarControl>();
        playerHealth = VehicleSelection.I.SelectedVehicle.GetComponent<Player_Health>();
        player = VehicleSelection.I.SelectedVehicle.GetComponent<Player>();
        scoreSystem = VehicleSelection.I.SelectedVehicle.GetComponent<ScoreSystem>();
        jetSounds = VehicleSelection.I.SelectedVehicle.GetComponent<JetSoundController>();
    }

    void PressedGas()
    {
        carControl.PressedGas();
    }

    void ReleaseGas()
    {
        carControl.ReleasedGas();
    }

    void PressedBrake()
    {
        carControl.PressedBrake();
    }

    void ReleasedBrake()
    {
        carControl.ReleasedBrake();
    }
}
