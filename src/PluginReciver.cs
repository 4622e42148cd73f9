/*
 * Collects strings sent by native plugin callbacks and draws them as an on-screen log above a
 * column of buttons. The three callbacks pass their data to MessageReceiver, which appends it to
 * messages. OnGUI joins all messages each frame. Of the buttons, only Clear has an action, which
 * empties the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class PluginReciver : MonoBehaviour {
	private List<string> messages = new List<string>();

	public void Awake() {
	}

	/// <summary>
	/// Sample command message event handler.
	/// Called by GameObject.SendMessage from various calls placed in the Java/ObjC code.
	/// </summary>
	public void MessageReceiver(string message) {
		messages.Add(message);
	}

	public void OnGUI() {
		// The text is rebuilt from scratch on each GUI call, with a newline after each message.
		string allMessages = string.Empty;
		foreach (string message in messages) {
			allMessages += message + "\n";
		}

		GUI.Label(new Rect(10, 10, Screen.width - 20, 600), allMessages);

		if (GUI.Button(new Rect(10, 500, 300, 100), "SetUp")) {
		}
		if (GUI.Button(new Rect(10, 600, 300, 100), "RestorePurchases")) {
		}
		if (GUI.Button(new Rect(10, 700, 300, 100), "ConsumableProd")) {
		}
		if (GUI.Button(new Rect(10, 800, 300, 100), "Nonconsumable")) {
		}
		if (GUI.Button(new Rect(10, 900, 300, 100), "Subscription")) {
		}
		if (GUI.Button(new Rect(10, 1000, 300, 100), "Clear")) {
			messages.Clear();
		}
	}

	public void NonconsumableCallback(string data) {
		MessageReceiver(data);
	}

	public void ConsumableCallback(string data) {
		MessageReceiver(data);
	}

	public void SubscriptionCallback(string data) {
		MessageReceiver(data);
	}

}
