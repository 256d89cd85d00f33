/*
 * In-game HUD: shows health, restarts the level, leaves to the level list, and cycles camera
 * presets with the C key.
 */
using System;
using UnityEngine;

public class P_HUD : GuiALRORIO<P_HUD>
{
    [Tooltip("Attach the health bar to this object, the health bar will be found within this scripts gameobject")]
    public UISlider _healthBar;

    public SteeringWheel steeringWheel;
    public GameObject penalty;
    public GameObject pickup;    

    [Serializable]
    public class CamPostions
    {
        public float camHeight;
        public float camDistance;
    }

    public CamPostions[] camPositions;
    [Tooltip("This is the current index the camera is at")]
    public int camIndex = 0;

    public void UpdateHealthBar()
    {
        // Health is taken as 0 to 100, so 75 fills the slider to 0.75.
        _healthBar.value = ReferenceManager.I.playerHealth.MPlayerHealth/100F;
    }

    public void Restart()
    {
        // Restart is ignored while user input is off, such as after Levels has disabled it.
        if (ReferenceManager.I.carControl.readUserInput == false)
            return;
        P_Levels.I.LoadSelectedLevel();
        P_HUD.I.steeringWheel.enabled = true;
    }

    public void Levels()
    {
        ReferenceManager.I.carControl.DisableUserInput();
        ReferenceManager.I.carControl.StopCar();
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Levels.PT);
        P_HUD.I.steeringWheel.enabled = false;
        GameObject selectedVehicle = VehicleSelection.I.SelectedVehicle;
        // Silences the selected vehicle by deactivating its child named Audio; LoadSelectedLevel
        // turns it back on.
        GameObject audioContainer = selectedVehicle.transform.Find("Audio").gameObject;
        audioContainer.SetActive(false);
        AdManager.I.ShowBanner();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.C)) {
        NextCam();
    }
}

    void NextCam()
    {
        // Wraps the index: with three presets it goes 0, 1, 2, then back to 0.
        if (camIndex < camPositions.Length - 1) {
            camIndex++;
        } else {
            camIndex = 0;
        }
        
        // Applies the preset to the CamSmoothFollow on the main camera.
        Camera.main.GetComponent<CamSmoothFollow> ().height = camPositions [camIndex].camHeight;

        Camera.main.GetComponent<CamSmoothFollow> ().distance = camPositions [camIndex].camDistance;
    }
}
