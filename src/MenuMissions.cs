/*
 * Menu screen with two tabs, missions and daily tasks, switched by buttons that set which tab
 * object is active and which button shows the selected sprite. Show refreshes both panels and
 * checks for a daily word reset on each opening. Both back paths go to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class MenuMissions : IMenu {

	public Button Back; 
	public Button Missions;
	public Button DailyTask;
	public Image MissionBtnImage;
	public Image DailyTaskBtnImage;

	public Sprite selectedSprite;
	public Sprite deselectedSprite;

	private Queue<IEnumerator> coroutineQueue = new Queue<IEnumerator>();

	public GameObject MissionTab;
	public GameObject DailyTaskTab;

	public MissionPanel missionPanel;
	public DailyTaskPanel dailyTaskPanel;

	private bool MissionsAnimating = false;

    public override void GemClick()
    {
        NMenuManager.Instance.DisplayPurchaseMenu();
    }

    public override void CoinClick()
    {
        NMenuManager.Instance.DisplayPurchaseMenu();
    }

    void Start()
    {

        this.coroutineQueue = new Queue<IEnumerator>();

		// Listeners are attached once in Start, so calling Show again adds no duplicate handlers.
		Missions.onClick.AddListener(MissionClick);
		DailyTask.onClick.AddListener(DailyTaskClick);

		Back.onClick.AddListener(BackButtonOnClick);
	}

	/// <summary>
	/// Mirrors DailyTaskClick: exactly one tab is active, and its button carries the selected
	/// sprite.
	/// </summary>
	void MissionClick(){

		MissionTab.SetActive (true);
		DailyTaskTab.SetActive (false);

		MissionBtnImage.sprite = selectedSprite;
		DailyTaskBtnImage.sprite = deselectedSprite;
	}

	void DailyTaskClick(){

		MissionTab.SetActive (false);
		DailyTaskTab.SetActive (true);

		MissionBtnImage.sprite = deselectedSprite;
		DailyTaskBtnImage.sprite = selectedSprite;
	}

	public override void Show ()
	{
		base.Show ();
        this.coroutineQueue.Clear();

        dailyTaskPanel.UpdateLetters ();
		dailyTaskPanel.UpdateTabs ();

		missionPanel.Show ();

		DailyTaskManager.Manager.CheckForWordReset ();
        // Cleared on every Show, so opening this menu counts as seeing the new daily mission tag.
        SaveData.ShowingNewDailyMissionTag = false;
    }

    public override void OnBackButtonPressed()
    {
        // Sends the back key through the same guarded path as the on-screen Back button.
        BackButtonOnClick();
    }

    void BackButtonOnClick()
    {
        // While MissionsAnimating is true, back does nothing: no sound plays and the menu stays.
        if (!MissionsAnimating)
        {
            GameAudioController.PlayMenuBack();
            NMenuManager.Instance.DisplayMainMenu();
        }
    }
}
