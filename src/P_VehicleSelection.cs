using UnityEngine;

public class P_VehicleSelection : GuiALRORIO<P_VehicleSelection>
{
    [Tooltip("This is the text on the button SELECT")]
    public UILabel selectedVehicleText;

    void Start()
    {
        // Runs once at start so the label and the active audio match whatever vehicle index the
        // scene was saved with.
        SelectVehicle();
    }
	
    public void SelectVehicle()
    {
        // The selected vehicle is taken from the index currently on screen, so pressing Select
        // commits the car the camera shows.
        VehicleSelection.I.SelectedVehicle = VehicleSelection.I.PlayableVehicles[VehicleSelection.I.currentVehicleIndex];
        CheckIfVehicleIsAlreadySelected();
        // References are refreshed after every selection change so the car control and health
        // point at the current vehicle.
        ReferenceManager.I.RefreshRefrences();
    }
	
    public void Next()
    {
        // This only starts the camera move; the index changes inside the coroutine, which is why
        // the label check below can run straight after it.
        VehicleSelection.I.SelectNextVehicle();

        CheckIfVehicleIsAlreadySelected();

        //refresh stuff
        ReferenceManager.I.RefreshRefrences();
    }
	
    private void CheckIfVehicleIsAlreadySelected()
    {
        //ok we need the current vehicle number 
        GameObject obj = VehicleSelection.I.PlayableVehicles[VehicleSelection.I.currentVehicleIndex];
        //grab the audio from each one and disable it so we dont have multiple audios playing at once
        GameObject audioObject = obj.transform.Find("Audio").gameObject;
		
        //ok lets check through every vehicle to check if the selected vehicle is the vehicle weve clicked on 
        foreach (GameObject child in VehicleSelection.I.PlayableVehicles)
        {
            audioObject = child.transform.Find("Audio").gameObject;

            //otherwise the vehicle is not the selected one so we will disable it
            if (VehicleSelection.I.SelectedVehicle != child)
            {
                audioObject.SetActive(false);
            }
        }

        //this means our selected vehicle IS the vehicle we are currently looking at
        if (VehicleSelection.I.SelectedVehicle == obj)
        {
            //set the selected text to say SELECTED

            selectedVehicleText.text = "Selected";

        }
        else
        {
            //set the selected text to say SELECT 
            selectedVehicleText.text = "Select";
        }
    }
	
    public void Levels()
    {
        // The main camera has to be turned on before the selection camera is turned off, so a
        // camera is always rendering.
        P_Levels.I.mainCamera.SetActive(true);
        P_Levels.I.vehicleSelectionCamera.SetActive(false);
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Levels.PT);
		
        // The car is placed before the follow camera is pointed at it, so the camera never starts
        // from the car's showroom spot.
        PlaceVehicleAtStartingPosition();
        CamSmoothFollow.I.target = VehicleSelection.I.SelectedVehicle.GetComponent<Transform>();
    }

    public void PlaceVehicleAtStartingPosition()
    {
        VehicleSelection.I.SelectedVehicle.transform.position = P_Levels.I.startingPosition.position;
        // Uses the local rotation of the start marker, which equals world rotation only when the
        // marker has no rotated parent.
        VehicleSelection.I.SelectedVehicle.transform.rotation = P_Levels.I.startingPosition.localRotation;
    }

    public void EnableSelectedVehicle()
    {
        // Only input is turned on here; the minute counter is left as it was.
        ReferenceManager.I.carControl.readUserInput = true;
    }
}
