/*
 * Drives the main menu: it wires its buttons to NMenuManager navigation, shows a 3D model of the
 * current character while open, and sells rainbow shields for coins through a small window. Show
 * builds the model once per visit, guarded by createdCharacter, and Hide destroys it and clears
 * the flag, so Show and Hide must alternate for the model to be rebuilt. Tapping play also
 * destroys the model before starting the game. The daily, characters, shop and shield buttons only
 * appear once the tutorial is done.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMain : IMenu
{
    public Button TapToPlay;
    public Button Settings;

    public Button Daily;

    public Button Characters;
    public Button Shop;
    private bool createdCharacter;
    private GameObject m_PetObject;
    public PetTitleCharacterManager CharacterBikeManager;
    public Button shieldBtn;
    public Text shieldTxt;
    public GameObject shieldWindow;
    public Button closeShieldBtn;
    public Button buyShieldBtn;
    public Button moreGamesButton;
    public GameObject quitHouseAd;

    #region monobehaviour

    private void Start()
    {
        TapToPlay.onClick.AddListener(TapToPlayOnClick);
        Settings.onClick.AddListener(SettingsButtonOnClick);
        Daily.onClick.AddListener(DailyButtonOnClick);
        Characters.onClick.AddListener(CharactersButtonOnClick);
        Shop.onClick.AddListener(ShopButtonOnClick);
        shieldBtn.onClick.AddListener(ShieldClick);
        closeShieldBtn.onClick.AddListener(CloseShieldClick);
        buyShieldBtn.onClick.AddListener(BuyShieldClick);
    }

    private void Update()
    {
        // Escape only counts while this menu's panel is visible and neither a message box nor the
        // consent form is open; it then calls the Java method U3DToAndroidExit on the current
        // Android activity.
        if (Panel.activeInHierarchy && !AVMsgBox.IsShowingDialog() && Input.GetKeyDown(KeyCode.Escape) && !AVConsentForm.shownForm)
        {
            using (AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    activity.Call("U3DToAndroidExit");
                }
            }
        }
    }

    #endregion monobehaviour

    private void BuyShieldClick()
    {
        // A purchase needs coins at least equal to the price; for example, 500 coins and a price
        // of 300 leave 200 coins and add one helmet, and with fewer coins the purchase menu opens
        // instead.
        if (SaveData.Coins >= SaveData.RainbowShieldPrice)
        {
            SaveData.Helmet++;
            SaveData.Coins -= SaveData.RainbowShieldPrice;
            shieldWindow.SetActive(false);
            shieldTxt.text = string.Empty + SaveData.Helmet;
        }
        else
        {
            NMenuManager.Instance.DisplayPurchaseMenu();
        }
    }

    private void CloseShieldClick()
    {
        shieldWindow.SetActive(false);
    }

    private void ShieldClick()
    {
        shieldWindow.SetActive(true);
    }

    /// <summary>
    /// Replaces any existing model. If the character is not loaded, the manager's characters are
    /// cleared before it is loaded, and then either path instantiates its ObjectData.
    /// </summary>
    private void CreateCharacterModels()
    {
        if (m_PetObject != null)
        {
            Destroy(m_PetObject);
            m_PetObject = null;
        }
        if(CharacterBikeManager.GetCharacter(SaveData.CurrentCharacter).IsLoaded())
        {
            m_PetObject = Instantiate(CharacterBikeManager.GetCharacter(SaveData.CurrentCharacter).ObjectData) as GameObject;
        }
        else
        {
            CharacterBikeManager.ClearCharacters();
            CharacterBikeManager.GetCharacter(SaveData.CurrentCharacter).Load();
            m_PetObject = Instantiate(CharacterBikeManager.GetCharacter(SaveData.CurrentCharacter).ObjectData) as GameObject;
        }
        // Fixed placement for the menu scene: a set point, turned 265 degrees about the vertical
        // axis, and shrunk to 90 percent.
        m_PetObject.transform.position = new Vector3(0f, 0f, -5.828f);
        m_PetObject.transform.localRotation=Quaternion.Euler(new Vector3(0,265,0));
        m_PetObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
    }

    #region public

    private void TapToPlayOnClick()
    {
        if (m_PetObject != null)
        {
            Destroy(m_PetObject);
            m_PetObject = null;
        }
        NMenuManager.Instance.PlayGame();
    }

    public void SettingsButtonOnClick()
    {
        NMenuManager.Instance.DisplaySettingsMenu();
    }

    private void MissionsButtonOnClick()
    {
        NMenuManager.Instance.DisplayMissionsMenu();
    }

    private void DailyButtonOnClick()
    {
        NMenuManager.Instance.DisplayMissionsMenu();
    }

    private void CharactersButtonOnClick()
    {
        NMenuManager.Instance.DisplayCharacterSelect();
    }

    private void ShopButtonOnClick()
    {
        NMenuManager.Instance.DisplayShopMenu();
    }

    #endregion public

    #region IMENU

    public override void Show()
    {
        // Repeated Show calls without a Hide keep the existing model rather than stacking copies.
        if (!createdCharacter)
        {
            CreateCharacterModels();
        }
        createdCharacter = true;

        StartCameraTransition();
        base.Show();
        shieldTxt.text = string.Empty + SaveData.Helmet;
        Daily.gameObject.SetActive(SaveData.CompletedTutorial);
        Characters.gameObject.SetActive(SaveData.CompletedTutorial);
        Shop.gameObject.SetActive(SaveData.CompletedTutorial);
        shieldBtn.gameObject.SetActive(SaveData.CompletedTutorial);
    }

    public override void StartCameraTransition()
    {
        csGranRun.Instance.ApplyInstantCameraTransform (CutsceneCameraTransform.AGR2_MAINMENU, true);
    }

    public override void Hide()
    {
        // Resetting the flag lets the next Show build a fresh model for whichever character is
        // then selected.
        createdCharacter = false;
        if (m_PetObject != null)
        {
            Destroy(m_PetObject);
            m_PetObject = null;
        }
        base.Hide();
        // Closing the shield window here means it is never open when the menu returns.
        shieldWindow.SetActive(false);
    }

    #endregion IMENU
}
