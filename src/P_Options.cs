/*
 * Options panel for volume, quality and fullscreen; the slider values are saved in PlayerPrefs and
 * applied again on Start.
 */
using UnityEngine;

public class P_Options : GuiALRORIO<P_Options>
{
    [Tooltip("This is the label for Quality")]
    [SerializeField]
    private UILabel _qualityLabel;

    [SerializeField]
    [Tooltip("This is the actual slider for quality")]
    private UISlider _qualitySlider;

    [Tooltip("this is the label for the quality slider")]
    [SerializeField]
    private UILabel _qualitySliderLabel;

    [SerializeField]
    [Tooltip("This is the label for volume")]
    private UILabel _volumeLabel;
    [Tooltip("This is the slider for volume")]
    [SerializeField]
    private UISlider _volumeSlider;
    [Tooltip("This is the label for the volume slider")]
    [SerializeField]
    private UILabel _volumeSliderLabel;

    void Start()
    {
        QualitySettings.SetQualityLevel(4);
        _volumeSlider.onChange.Add(new EventDelegate(OnVolumeSliderChange));
        _qualitySlider.onChange.Add(new EventDelegate(OnQualitySliderChange));
        _volumeSlider.value = PlayerPrefs.GetFloat("Volume", 1);
        _qualitySlider.value = PlayerPrefs.GetFloat("Quality", 6);
        // Applies the loaded values at once so the labels, volume and quality level match the
        // saved settings.
        OnVolumeSliderChange();
        OnQualitySliderChange();
    }

    public void ToggleFullscreen()
    {
        if (Screen.fullScreen)
        {
            // Leaving fullscreen uses a fixed 800 by 600 window; entering it uses the current
            // screen resolution and refresh rate.
            Screen.SetResolution(800, 600, false);
        }
        else
        {
            var rez = Screen.currentResolution;
            Screen.SetResolution(rez.width, rez.height, true, rez.refreshRate);
        }
    }

    #region VOLUME/QUALITY

    public void OnVolumeSliderChange()
    {
        // Shows the volume as a percentage, such as 0.45 as 45, and zero as Off.
        _volumeSliderLabel.text = (_volumeSlider.value > 0)
            ? Mathf.RoundToInt(_volumeSlider.value*100).ToString()
            : "Off";
        AudioListener.volume = _volumeSlider.value;
        PlayerPrefs.SetFloat("Volume", _volumeSlider.value);
    }

    public void OnQualitySliderChange()
    {
        // Maps the slider to a step index: with 6 steps, 0.6 gives round(3) = 3, shown to the
        // player as 4.
        int i = Mathf.RoundToInt(_qualitySlider.value*(_qualitySlider.numberOfSteps - 1));
        _qualitySliderLabel.text = (i + 1).ToString();
        QualitySettings.SetQualityLevel(i);
        // The raw slider value is saved, not the quality level.
        PlayerPrefs.SetFloat("Quality", _qualitySlider.value);
    }

    #endregion

    public void Back()
    {
        GuiManager.I.GoBack();
    }
}
