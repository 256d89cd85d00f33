/*
 * Drives one level button: it reads its level number from its object name, is active only when
 * that level is unlocked, and saves its star count. On a click it makes that level current and
 * starts it through P_Levels and P_Difficulty. LevelButtonMessage turns the UI's click messages
 * into the two delegates LevelGui subscribes to.
 */
using System;
using UnityEngine;

public class LevelButtonMessage : MonoBehaviour
{
    public Action OnLevelSingleClick;
    public Action OnLevelDoubleClick;

    private void OnDoubleClick()
    {
        OnLevelDoubleClick();
    }

    private void OnClick()
    {
        OnLevelSingleClick();
    }
}

public class LevelGui : MonoBehaviour
{
    public const string STAR_ON = "Star copy";
    public const string STAR_OFF = "StarGreyed";
    private const string STAR_SAVE = "LevelStars";
    private const string SPRITE_SELECTED = "NormalSmallLevelButton";
    private const string SPRITE_NORMAL = "SmallLevelButtonHovered";

    private const float TWEEN_SCALE = 1.2f;
    private const float TWEEN_TIME = 0.4f;

    public string hint;
    public UILabel hintLabel;

    public int LevelNum;
    public float TimeToComplete;
    public float PractiseTimeToComplete;
    bool isStarted;
    public int Stars;
    private UIImageButton _imageButton;
    [SerializeField] private UILabel _label;
    private TweenScale _tweenScale;
    [SerializeField] private UISprite _star1;
    [SerializeField] private UISprite _star2;
    [SerializeField] private UISprite _star3;
    private Vector3 _defaultScale;

    [SerializeField] public float Star2Time;        //This is the star2 time for the current level
    [SerializeField] public float Star3Time;        //This is the star3 time for the current level
    [SerializeField] public ParkingChecker.TypeOfParking ParkingType;
    private float _star2BaseTime, _star3BaseTime;   //The star times as set, before a difficulty scales them

    public bool IsUnlocked
    {
        // A level counts as unlocked when its number is within the unlocked count: with a count of
        // 3, levels 1 to 3 are open.
        get { return P_Levels.I.LevelUnlockedCnt >= LevelNum; }
    }

    private void Awake()
    {
        _imageButton = GetComponentInChildren<UIImageButton>();
        _label = GetComponentInChildren<UILabel>();
        // Keeps the inspector star times so ScaleStarTimes can scale from them; with Star3Time 30,
        // Hard's 1.1 gives 33.
        _star2BaseTime = Star2Time;
        _star3BaseTime = Star3Time;

        var levelButtonMessage = GetComponentInChildren<LevelButtonMessage>();
        // CurrentLevelCnt must be set before Easy, since Easy scales the star times of
        // P_Levels.I.CurrentLevelGui; Easy also calls LoadSelectedLevel itself.
        levelButtonMessage.OnLevelDoubleClick += () =>
        {

            updateCameraAfterInitialSet();

            P_Levels.I.CurrentLevelCnt = LevelNum;
            P_Levels.I.UpdateAllLevelGui();
            GuiManager.I.FadeOutAll();
            P_Difficulty.I.Easy();
            P_Levels.I.LoadSelectedLevel();
            
        };
        // Adds the double-click handler as it stands now, so a single click does the same as a
        // double click.
        levelButtonMessage.OnLevelSingleClick += levelButtonMessage.OnLevelDoubleClick;

        _defaultScale = transform.localScale;
    }

    private void updateCameraAfterInitialSet()    //Updates the camera settings
    {
        // The camera presets are applied only on this button's first start; isStarted belongs to
        // each instance.
        if (isStarted)
        {
            return;
        }

        isStarted = true;
        CamSmoothFollow.I.distance = 4f;
        CamSmoothFollow.I.height = 7f;
        CamSmoothFollow.I.targetHeightRatio = 0.5f;
        CamSmoothFollow.I.heightDamping = 1f;
        CamSmoothFollow.I.rotationDamping = 555f;
        CamSmoothFollow.I.velocityDamping = 5f;
        CamSmoothFollow.I.LateUpdate();

    }
    public void UpdateGui()
    {
        if (IsUnlocked)
        {
            _imageButton.isEnabled = true;
            _label.enabled = true;
        }
        else
        {
            _imageButton.isEnabled = false;
            _label.enabled = false;
        }
        // Writes the star count on every refresh under a key such as LevelStars3 for level 3.
        PlayerPrefs.SetInt(STAR_SAVE + LevelNum, Stars);
    }

    // Scales from the times as set, so a difficulty chosen again does not compound.
    public void ScaleStarTimes(float factor)
    {
        Star2Time = _star2BaseTime * factor;
        Star3Time = _star3BaseTime * factor;
    }

    public void SetLevelNum()
    {
        // The object's name must be a plain integer, or int.Parse throws.
        LevelNum = int.Parse(name);
        _label.text = LevelNum.ToString();

        Stars = PlayerPrefs.GetInt(STAR_SAVE + LevelNum, 0);
        UpdateGui();
    }
}
