/*
 * Relays clicks from a list of tk2d buttons as named logic events. Start subscribes the enable,
 * disable and inactive click handlers on every listed button and then calls the Initialization
 * hook. Each handler forwards the button's GameObject name and a press duration through SendEvent
 * to OnResult listeners. The Enable methods switch buttons on or off by GameObject name, and
 * UaMode can append an extra P-key button that reports only enabled clicks.
 */
using System;
using System.Collections.Generic;
using ru.evrevex.logic;
using UnityEngine;
using ru.evrevex.utils;

/// <summary>
/// ButtonsBase - класс базового поведения кнопок.
/// </summary>
public class ButtonsBase : GameComponentBase, IButtons
{
	public override event DLogicEvent OnResult;

	public List<tk2dSimpleButton> buttons = new List<tk2dSimpleButton>();

	public void Start()
	{
		foreach (tk2dSimpleButton button in buttons)
			button.OnClickEnable += OnButtonsClickEnable;
		foreach (tk2dSimpleButton button in buttons)
			button.OnClickDisable += OnButtonsClickDisable;
		foreach (tk2dSimpleButton button in buttons)
			button.OnClickInactive += OnButtonsClickInactive;
		// Called after the subscriptions, so an override finds the listed buttons already wired.
		Initialization();
	}

	/// <summary>
	/// Дополнительная кнопка P (PAYOUT), 
	/// пока не реализована.
	/// </summary>
	/// <param name="mode">If set to <c>true</c> mode.</param>
	public void UaMode(bool mode)
	{
		if (mode)
		{
			GameObject objButton = new GameObject("payout", new Type[] { typeof(tk2dSimpleButton) });
			objButton.transform.parent = transform;
			tk2dSimpleButton button = objButton.GetComponent<tk2dSimpleButton>();
			button.buttonKeyPress = KeyCode.P;
			button.OnClickEnable += OnButtonsClickEnable;

			// Скрываем кнопки нажимаем только на кнопу P (PAYOUT)
			foreach (tk2dSimpleButton btn in buttons)
				btn.renderer.enabled = !MainSettings.disableKeys;

			// The list is replaced by a new one built from the returned array, with the new button
			// passed at index buttons.Count.
			buttons = new List<tk2dSimpleButton>(U.Insert<tk2dSimpleButton>(buttons.ToArray(), button, buttons.Count));
		}
	}

	public virtual void Initialization()
	{
	}

	protected void OnButtonsClickEnable(object sender, EventArgs e)
	{
		// Args[0] must hold a boxed float, since the unboxing cast fails for any other type.
		SendEvent("on_button_click", (sender as tk2dSimpleButton).gameObject.name, (float)(e as SimpleButtonEventArgs).Args[0]);
	}

	private void OnButtonsClickDisable(object sender, EventArgs e)
	{
		// Disabled clicks carry no duration, so 0 is sent.
		SendEvent("on_button_click_disable", (sender as tk2dSimpleButton).gameObject.name, 0f);
	}

	private void OnButtonsClickInactive(object sender, EventArgs e)
	{
		SendEvent("on_button_click_not_active", (sender as tk2dSimpleButton).gameObject.name, (float)(e as SimpleButtonEventArgs).Args[0]);
	}

	/// <summary>
	/// Sends the event.
	/// </summary>
	/// <param name="sendEventName">Send event name</param>
	/// <param name="buttonName">Button name</param>
	/// <param name="durationOfPressing">Duration of pressing [0, 1]</param>
	protected virtual void SendEvent(string sendEventName, string buttonName, float durationOfPressing)
	{
		if (OnResult != null)
			OnResult(this, new LogicEventArgs(sendEventName, buttonName, durationOfPressing));
	}

	#region IButton implementation

	public virtual void SwitchMode(string nameMode)
	{

	}

	public virtual void EnableBtn(bool enable, string name)
	{
		foreach(var button in buttons)
			if((button != null)&&(name == button.gameObject.name))
				button.Enabled = enable;
	}

	public virtual void EnableButton (bool enabled, string[] names)
	{
		// First every button gets the opposite state, then the named ones get the requested one:
		// enabled true leaves only the named buttons on, and false leaves only them off.
		foreach(var button in buttons)
			button.Enabled = !enabled;
		foreach(var name in names)
			EnableBtn(enabled, name);
	}

	public virtual void EnableSelect(bool enabled, string[] names)
	{
		foreach(var name in names)
			EnableBtn(enabled, name);
	}

	#endregion
}
