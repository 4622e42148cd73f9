/*
 * Shows a GDPR consent form and passes the player's answer to Unity Ads. On Awake a coroutine
 * polls a web endpoint every five seconds until it answers, which sets the shared static location
 * flags. Each frame, Update shows the form through the menu manager once the location is known and
 * no game is being played, and hides it otherwise. Either button stores the choice in PlayerPrefs,
 * sends it as "gdpr" consent metadata, and hides the form.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;

public class AVConsentForm : IMenu
{
	/// <summary>
	/// Shared statics: isInEEAOrUnknown is meaningful only after downloadedEEALocation turns true.
	/// </summary>
	public static bool isInEEAOrUnknown = false;
	public static bool downloadedEEALocation = false;

	/// <summary>
	/// Persisted in PlayerPrefs as 1 or 0, so the answer survives restarts; a missing key reads as
	/// false.
	/// </summary>
	[HideInInspector] public static bool hasPickedConsent
	{
		get {
			return PlayerPrefs.GetInt("hasPickedConsent", 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt("hasPickedConsent", value ? 1 : 0);
		}
	}

	[HideInInspector] public static bool personalisedAdsAllowed
	{
		get {
			return PlayerPrefs.GetInt("personalisedAdsAllowed", 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt("personalisedAdsAllowed", value ? 1 : 0);
		}
	}

	public static bool isGermany
	{
		get {
			return PlayerPrefs.GetInt("isGermany", 0) > 0;
		}
		set
		{
			PlayerPrefs.SetInt("isGermany", value ? 1 : 0);
		}
	}

	public Button YesButton;
	public Button NoButton;

	public GameObject coinsGemsPanel;

    private MenuDeath m_MenuDeath;
	private bool rateEnabled = false;

    void Awake()
	{
		StartCoroutine(PeriodicallyTryGettingEEALocation());
	}

    void Start()
	{
        m_MenuDeath = FindObjectOfType(typeof(MenuDeath)) as MenuDeath;
        YesButton.onClick.AddListener(YesOnClick);
        NoButton.onClick.AddListener(NoOnClick);
	}
	public static bool shownForm = false;
	void Update()
	{
		// Runs every frame, so the form is hidden again whenever play starts.
		if (downloadedEEALocation && TempData.GameState != GameState.Playing)
		{
			ShowConsentForm();
		}
		else
		{
			NMenuManager.Instance.HideConsentForm();
		}
	}

    private void YesOnClick()
    {
		SetPersonalisedAdsStatus(true);
		MetaData metaData = new MetaData("gdpr");
		metaData.Set("consent", "true");
		Advertisement.SetMetaData(metaData);

		NMenuManager.Instance.HideConsentForm();
    }

    private void NoOnClick()
    {
		SetPersonalisedAdsStatus(false);
		MetaData metaData = new MetaData("gdpr");
		metaData.Set("consent", "false");
		Advertisement.SetMetaData(metaData);

		NMenuManager.Instance.HideConsentForm();
    }

    public override void Show()
	{
		Panel.SetActive(true);
	}

	IEnumerator DisableCoinsGemsPanel()
	{
		yield return new WaitForSeconds(0.1f);

		coinsGemsPanel.SetActive(false);
	}

	private IEnumerator PeriodicallyTryGettingEEALocation()
	{
		// Stops only once a request succeeds; offline ticks skip the request and just wait.
		while (downloadedEEALocation == false)
		{
			if (Application.internetReachability != NetworkReachability.NotReachable)
			{
				StartCoroutine(CheckIsInEEAOrUnknown());
			}

			yield return new WaitForSeconds(5f);
		}
	}
	
	public IEnumerator CheckIsInEEAOrUnknown()
	{
		WWW www = new WWW("http://gamestudio.example/gdpr/eu");
		
		while (!www.isDone)
			yield return null;

		// On an error the flags stay unchanged, so the polling loop retries.
		if (string.IsNullOrEmpty(www.error))
		{
			Debug.Log("isInEEAOrUnknown downloadedString: " + www.text);

			// Only the exact text "1" counts as inside; "0" or "1\n" both mean outside.
			if (www.text == "1")
			{
				isInEEAOrUnknown = true;
			}
			else
			{
				isInEEAOrUnknown = false;
			}

			downloadedEEALocation = true;
		}
		www.Dispose();
	}

	public void ShowConsentForm()
	{
		// Displays only when no choice is saved and the location is in the EEA or unknown.
		if (!hasPickedConsent && isInEEAOrUnknown)
		{
			NMenuManager.Instance.DisplayConsentForm();
            shownForm = true;
        }
    }

    /// <summary>
    /// Marks the choice as made before storing it, so both answers stop the form from showing and
    /// give back the main menu's back key.
    /// </summary>
    public void SetPersonalisedAdsStatus(bool areAllowed)
    {
        hasPickedConsent = true;
        shownForm = false;
        personalisedAdsAllowed = areAllowed;
    }
}
