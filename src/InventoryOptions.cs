/*
 * Runs the row of four option buttons (Use, Combine, Split, Drop) for the item selected in the
 * inventory. Each button click becomes an event carrying the current itemData, which Inventory
 * subscribes to. SetItemData decides which buttons can be pressed, and Cancel raises OnEventCancel
 * and then clears the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class InventoryOptions: MonoBehaviour
{
	////////////////////////////////////////////////////////////////////////////////
	// delegates ///////////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	public delegate void EventCancel();
	/// <summary>
	/// When an event has no subscriber, it is skipped by the null checks in the click handlers
	/// below.
	/// </summary>
	public event EventCancel OnEventCancel;
	public delegate void EventSplit(ItemData itemData);
	public event EventSplit OnEventSplit;
	public delegate void EventCombine(ItemData itemData);
	public event EventCombine OnEventCombine;
	public delegate void EventUse(ItemData itemData);
	public event EventUse OnEventUse;
	public delegate void EventDrop(ItemData itemData);
	public event EventDrop OnEventDrop;


	////////////////////////////////////////////////////////////////////////////////
	// private variables ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private Button useButton;
	private Button combineButton;
	private Button splitButton;
	private Button dropButton;
	private List<Button> buttons;
	private UnitData unitData;
	private ItemData itemData;


	////////////////////////////////////////////////////////////////////////////////
	// private functions ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private void Awake()
	{
		// The buttons are created in this order, so buttons[0], the one HoverFirstButton selects,
		// is Use. Awake runs before OnEnable, so the buttons exist by the time the listeners are
		// added.
		buttons = new List<Button>();
		useButton = CreateButton("UseButton", "inventory_option_button_use");
		combineButton = CreateButton("CombineButton", "inventory_option_button_combine");
		splitButton = CreateButton("SplitButton", "inventory_option_button_split");
		dropButton = CreateButton("DropButton", "inventory_option_button_drop");
	}

	private Button CreateButton(string buttonName, string label)
	{
		GameObject buttonObject = UIUtilities.CreatePrefab("InvertMouseSystem/Inventory/Prefabs/InventoryOptionButton", transform);
		buttonObject.name = buttonName;
		buttonObject.GetComponent<TextButton>().SetText(label, false);
		UIUtilities.AddFontHandler(buttonObject, 0.7f);
		Button button = buttonObject.GetComponent<Button>();
		// Every button starts disabled and stays that way until SetItemData receives an item.
		button.interactable = false;
		buttons.Add(button);
		return button;
	}


	////////////////////////////////////////////////////////////////////////////////
	// public functions ////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	public void SetUnitData(UnitData value)
	{
		unitData = value;
	}

	public void SetItemData(ItemData value)
	{
		itemData = value;
		foreach(Button button in buttons)
		{
			button.interactable = itemData != null;
		}
		// Split is checked with true, and the button is enabled only if that check reports
		// success; this overrides the general enable above.
		string splitResult = CombineManager.Instance.Split(unitData, itemData, true);
		splitButton.interactable = splitResult == "splitSuccess";
		// Combine needs an item and at least two items carried by the unit.
		combineButton.interactable = itemData != null && UnitItemsManager.Instance.GetUnitItems(unitData).Count > 1;
	}

	public ItemData GetItemData()
	{
		return itemData;
	}

	private void OnEnable()
	{
		useButton.onClick.AddListener(Use);
		combineButton.onClick.AddListener(Combine);
		splitButton.onClick.AddListener(Split);
		dropButton.onClick.AddListener(Drop);
	}

	private void OnDisable()
	{
		useButton.onClick.RemoveListener(Use);
		combineButton.onClick.RemoveListener(Combine);
		splitButton.onClick.RemoveListener(Split);
		dropButton.onClick.RemoveListener(Drop);
	}

	private void Use()
	{
		if(OnEventUse != null)
		{
			OnEventUse(itemData);
		}
	}

	private void Drop()
	{
		if(OnEventDrop != null)
		{
			OnEventDrop(itemData);
		}
	}

	private void Combine()
	{
		if(OnEventCombine != null)
		{
			OnEventCombine(itemData);
		}
		// The combine button is turned off once the second item is being chosen, so a second
		// combine cannot start; the next SetItemData decides its state again.
		combineButton.interactable = false;
	}

	private void Split()
	{
		if(OnEventSplit != null)
		{
			OnEventSplit(itemData);
		}
	}

	public void Cancel()
	{
		// Inventory's Cancel handler runs first, and then SetItemData(null) disables every button.
		if(OnEventCancel != null)
		{
			OnEventCancel();
		}
		SetItemData(null);
	}

	public void HoverFirstButton()
	{
		if(buttons.Count == 0)
		{
			return;
		}
		// The first button is selected through the EventSystem, so keyboard or controller input
		// starts on Use.
		EventSystem.current.SetSelectedGameObject(buttons[0].gameObject, new BaseEventData(EventSystem.current));
	}
}
