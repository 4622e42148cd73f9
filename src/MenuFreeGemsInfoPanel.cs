/*
 * Gives a one-time reward of 5 gems from the free-gems button, and Show only defers to the base
 * menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuFreeGemsInfoPanel : IMenu
{
    public GameObject ScaleParent;
    public Button ButtonGetFreeGems;
    void Start()
    {
        ButtonGetFreeGems.onClick.AddListener(ButtonGetFreeGemsOnClick);
    }
    private void ButtonGetFreeGemsOnClick()
    {
        // The flag is set before saving, so every press after the first skips the reward.
        if (PlayerPrefs.GetInt("AwardedSaveMe", 0) == 0)
        {
            PlayerPrefs.SetInt("AwardedSaveMe", 1);
            SaveData.Gems += 5;
            SaveData.SaveAll();
        }
    }
    public override void Show()
    {
        base.Show();
    }
}
