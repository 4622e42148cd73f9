/*
 * Shows queued notifications one at a time in a panel that slides down, holds, then slides back
 * up. DisplayLetterNotification and ShowNotification both add to a shared queue and start the
 * display chain only when nothing is showing. Each DropDownNotification pass takes the first
 * entry, runs Drop and then Rise, and calls ShowDropDown again when it finishes. That continues
 * until the queue is empty, which clears currentlyShowingNotification and lets the next call start
 * a new chain.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class NotificationDropdown : Singleton<NotificationDropdown>
{
    public GameObject NotificationObject;
    RectTransform notificationObjectRect;
    public Text NotificationTitle;
    public Text NotificationDescription;

    float dropDuration = 1.0f;
    bool currentlyShowingNotification;

    Vector3 NotificationDropDownPos = new Vector3(-15f, -15f, 0f);
    Vector3 OrigNotificationPos = new Vector3(-15f, 150f, 0f);

    public Text WordBlack;
    public Text WordWhite;

    public class Notification
    {
        public string Title;
        public string Description;
        public string WordOfTheDayBlack;
        public string WordOfTheDayWhite;
    }

    /// <summary>
    /// Entries are shown in the order they were added, because the head entry is always the one
    /// taken.
    /// </summary>
    List<Notification> notificationQueue = new List<Notification>();

	// Use this for initialization
	void Start ()
    {
        notificationObjectRect = NotificationObject.GetComponent<RectTransform>();
    }

    public void DisplayLetterNotification()
    {
        notificationQueue.Add(new Notification
       {
           Title = string.Empty,
           Description = string.Empty,
           WordOfTheDayBlack = DailyTaskManager.Manager.GetCurrentWord(),
           WordOfTheDayWhite = DailyTaskManager.Manager.GetCurrentProgress()
       });

        // While a chain is running, the new entry just waits in the queue and is picked up by a
        // later pass.
        if (currentlyShowingNotification == false)
        {
            ShowDropDown();
        }

    }

    public void ShowNotification(string title, string description)
    {
        notificationQueue.Add(new Notification
        {
            Title = title,
            Description = description,
            WordOfTheDayBlack = string.Empty,
            WordOfTheDayWhite = string.Empty
        });
        
        if(currentlyShowingNotification == false)
        {
            ShowDropDown();
        }

    }
    /// <summary>
    /// The finish action re-enters this method, so each finished notification starts the next pass.
    /// The empty-queue branch of DropDownNotification is what ends the chain.
    /// </summary>
    void ShowDropDown()
    {
            StartCoroutine(DropDownNotification(() =>
            {
                ShowDropDown();
                return;
            }));
    }

    IEnumerator DropDownNotification(Action finishAction)
    {
        if (notificationQueue.Count > 0)
        {
            currentlyShowingNotification = true;
            GameAudioController.PlayMissionComplete();
            NotificationDescription.text = notificationQueue[0].Description;
            NotificationTitle.text = notificationQueue[0].Title;
            WordBlack.text = notificationQueue[0].WordOfTheDayBlack;
            WordWhite.text = notificationQueue[0].WordOfTheDayWhite;
            // The entry is removed as soon as its text is copied into the panel, so the next pass
            // sees the following entry.
            notificationQueue.RemoveAt(0);
            StartCoroutine(Drop());
            // Drop runs alongside this wait, so the panel takes 1 s to arrive and then stays down
            // until 3 s. Rise then takes 1 s, and the 2 s wait gives each notification about 5 s
            // in total.
            yield return new WaitForSeconds(3f);
            StartCoroutine(Rise());
            yield return new WaitForSeconds(2f);

            finishAction();
        }
        else
        {
             currentlyShowingNotification = false;
        }
    }

    IEnumerator Drop()
    {
        NotificationObject.SetActive(true);
        float timer = 0.0f;
        while (timer < dropDuration)
        {
            // The fraction runs from 0 to just under 1. At 0.5 s of 1 s, for example, y is halfway
            // from 150 to -15, which is 67.5.
            Vector3 newPos = Vector3.Lerp(OrigNotificationPos, NotificationDropDownPos, timer / dropDuration);
            notificationObjectRect.anchoredPosition3D = newPos;
            timer += Time.deltaTime;
            yield return null;
        }
        // The loop stops before the fraction reaches 1, so the end position is set exactly here.
        notificationObjectRect.anchoredPosition3D = NotificationDropDownPos;
    }

    IEnumerator Rise()
    {
        float timer = 0.0f;
        while (timer < dropDuration)
        {
            Vector3 newPos = Vector3.Lerp(NotificationDropDownPos, OrigNotificationPos, timer / dropDuration);
            notificationObjectRect.anchoredPosition3D = newPos;
            timer += Time.deltaTime;
            yield return null;
        }
        notificationObjectRect.anchoredPosition3D = OrigNotificationPos;
        // The panel is hidden only after it has fully moved back to its start position.
        NotificationObject.SetActive(false);
    }


}
