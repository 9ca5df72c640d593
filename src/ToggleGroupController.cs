/*
 * Turns the serialized buttons into a single-choice group: the chosen button is highlighted by
 * color, and its index goes to the callback given to Init, which must run before any click or
 * Show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ToggleGroupController : BaseMonoBehaviour
{
	public int currentButtonIndex;

	[SerializeField] private List<Button> buttons;

	private Action<int> OnClickEventHandler;

	public void Init(Action<int> OnClickEventHandler)
	{
		base.Init();
		this.OnClickEventHandler = OnClickEventHandler;

		buttons.ForEach(button =>
		{
			button.onClick.AddListener(() =>
			{
				OnClick(button);
			});
		});
	}

	public void Show(int index)
	{
		if (!gameObject.activeInHierarchy)
		{
			Show();
		}

		// Show uses the same path as a click, so it also notifies the handler; index must be
		// within the list.
		OnClick(buttons[index]);
	}

	public void OnClick(Button button)
	{
		currentButtonIndex = buttons.IndexOf(button);

		buttons.ForEach(btn =>
		{
			btn.targetGraphic.color = btn.colors.normalColor;
		});

		button.targetGraphic.color = button.colors.highlightedColor;
		
		OnClickEventHandler(currentButtonIndex);
	}
}
