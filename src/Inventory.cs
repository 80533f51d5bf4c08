/*
 * Runs the inventory screen for one unit: it lists that unit's items in a grid of slots, shows the
 * selected item's picture and description, and carries out use, combine, split and drop. Clicks on
 * item slots come in through HandleEventClickItem. The option buttons come in as InventoryOptions
 * events, which OnEnable subscribes to. SetUnitData must run before ShowInventory, Cancel or
 * HoverFirstItemSlot, because only Refresh creates the slot list those methods loop over. The
 * fields combineItemData and fadeTextMesh hold the screen's state between calls: a combine waiting
 * for its second item, and the message currently shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;


/*
/Inventory
	Panel
		LeftPanel
			ItemSlotsHolder
		RightPanel
			TextPanel
				TextHolder
			ItemDisplay
				Open
					Item
			InventoryOptions
				Button
	Overlay
*/


public class Inventory: SpriteComponent
{
	////////////////////////////////////////////////////////////////////////////////
	// private variables ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private UnitData unitData;
	/// <summary>
	/// Rebuilt from scratch by Refresh; it stays null until the first Refresh, and looping over a
	/// null list would throw.
	/// </summary>
	private List<ItemSlot> itemSlots;
	private InventoryOptions inventoryOptions;
	private ItemDisplay itemDisplay;
	private Transform itemSlotsHolder;
	private Transform textHolder;
	private FadeTextMesh fadeTextMesh;
	/// <summary>
	/// First item of a combine that is waiting for its second item; while it is non-null, the next
	/// slot click is taken as that second item instead of a selection.
	/// </summary>
	private ItemData combineItemData;
	private UIAnimator overlayUIAnimator;
	private PanAnimator leftPanelPanAnimator;
	private PanAnimator rightPanelPanAnimator;


	////////////////////////////////////////////////////////////////////////////////
	// private functions ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private void Awake()
	{
		gameObject.AddComponent<WidescreenFixer>();

		LoadSprites("Images/Items");
		itemSlotsHolder = transform.Find("Panel/LeftPanel/ItemSlotsHolder");
		textHolder = transform.Find("Panel/RightPanel/TextPanel/TextHolder");
		itemDisplay = transform.Find("Panel/RightPanel/ItemDisplay").gameObject.AddComponent<ItemDisplay>();
		inventoryOptions = transform.Find("Panel/RightPanel/InventoryOptions").GetComponent<InventoryOptions>();
		overlayUIAnimator = transform.Find("Overlay").gameObject.AddComponent<UIAnimator>();
		leftPanelPanAnimator = transform.Find("Panel/LeftPanel").gameObject.AddComponent<PanAnimator>();
		rightPanelPanAnimator = transform.Find("Panel/RightPanel").gameObject.AddComponent<PanAnimator>();

		float spacing = 25f;
		// Each cell is a quarter of the left panel's share of screen height, less the spacing;
		// with a height of 1080 and anchorMax.y of 0.8, 1080*0.8/4 - 25 gives cells of 191 by 191.
		float itemSlotSize = Screen.height*transform.Find("Panel/LeftPanel").GetComponent<RectTransform>().anchorMax.y/4-spacing;
		transform.Find("Panel/LeftPanel/ItemSlotsHolder").GetComponent<GridLayoutGroup>().cellSize = new Vector2(itemSlotSize, itemSlotSize);
	}

	private void OnEnable()
	{
		// Each handler added here is removed in OnDisable, so enabling the object again does not
		// attach a second copy.
		inventoryOptions.OnEventCancel += Cancel;
		inventoryOptions.OnEventUse += Use;
		inventoryOptions.OnEventCombine += Combine;
		inventoryOptions.OnEventDrop += Drop;
		inventoryOptions.OnEventSplit += Split;
	}

	private void OnDisable()
	{
		inventoryOptions.OnEventCancel -= Cancel;
		inventoryOptions.OnEventUse -= Use;
		inventoryOptions.OnEventCombine -= Combine;
		inventoryOptions.OnEventDrop -= Drop;
		inventoryOptions.OnEventSplit -= Split;
	}

	private void Split(ItemData itemData)
	{
		// InventoryOptions.SetItemData makes the same call with true only to decide whether the
		// split button is enabled; here it is called with false.
		string result = CombineManager.Instance.Split(unitData, itemData, false);
		// The cancel sound plays for every result except success, including any string the switch
		// below does not handle; such a result shows no message.
		if (result != "splitSuccess") {Audio.Instance.PlaySFX("UI/button_cancel");}
		switch (result)
		{
			case "splitSuccess":
				Audio.Instance.PlaySFX("UI/button_click");
				inventoryOptions.Cancel();
				break;
			case "splitFail":
				SetText("inventory_split_fail");
				break;
			case "splitFailNoSpace":
				SetText("inventory_split_no_space_fail");
				break;
		}
	}

	private void Use(ItemData itemData)
	{
		bool applyToInteractable = false;
		Interactable interactable = null;
		// Use only works when the player has a Clea component; without one it returns with no
		// sound and no message.
		Clea clea = UnitManager.Instance.player.gameObject.GetComponent<Clea>();
		if(clea == null)
		{
			return;
		}

		// An ordinary item counts as usable only if this unit is linked to an interactable whose
		// expected item equals this item's id.
		if(InteractableManager.Instance.dictUnitInteractable.ContainsKey(unitData))
		{
			interactable = InteractableManager.Instance.dictUnitInteractable[unitData];
			if(interactable != null)
			{
				applyToInteractable = interactable.GetItem() == itemData.GetStat("id").s;
			}
		}

		// The candle is usable in any situation, while the potion is usable only when Clea's chaos
		// level is above zero.
		if(itemData.GetStat("name").s == "candle")
		{
			applyToInteractable = true;
		}

		if(itemData.GetStat("name").s == "potion" && clea.GetChaosLevel() > 0)
		{
			applyToInteractable = true;
		}

		if(applyToInteractable)
		{
			// The candle and the potion never reach ApplyItem, even if an interactable expects
			// them; their effects go to Clea instead.
			if(interactable != null && itemData.GetStat("name").s != "candle" && itemData.GetStat("name").s != "potion")
			{
				interactable.ApplyItem();
			}

			if(itemData.GetStat("name").s == "candle")
			{
				clea.ActivateManaLight();
			}

			if(itemData.GetStat("name").s == "potion")
			{
				clea.PurgeChaos();
			}

			// Items flagged as repeatable stay in the unit's list after use.
			if(!itemData.GetStat("repeat").b)
			{
				UnitItemsManager.Instance.RemoveItem(unitData, itemData);
			}

			// The inventory closes after any successful use.
			InventoryManager.Instance.DestroyInventory(false);
		}
		else
		{
			Audio.Instance.PlaySFX("UI/button_cancel");
			SetText("inventory_use_fail");
		}
	}

	private void Combine(ItemData itemData)
	{
		Audio.Instance.PlaySFX("UI/button_click");
		SetText("inventory_combine_instruction");
		combineItemData = itemData;
		// Passing true keeps the combine instruction on screen; the selected source slot is still
		// highlighted, so the selection moves to a different filled slot.
		HoverFirstItemSlot(true);
	}

	private void Drop(ItemData itemData)
	{
		Audio.Instance.PlaySFX("Inventory/item_drop");
		// The dropped item appears at the player's horizontal position, in the area linked to this
		// unit.
		itemData.GetStat("pos").x = UnitManager.Instance.player.gameObject.transform.localPosition.x;
		ItemManager.Instance.SpawnItem(itemData, AreaManager.Instance.GetDictUnitDataAreaData(unitData));
		UnitItemsManager.Instance.RemoveItem(unitData, itemData);
		// This raises OnEventCancel, which runs Cancel below, and then turns off the option
		// buttons.
		inventoryOptions.Cancel();
	}

	private void Cancel()
	{
		if(fadeTextMesh != null)
		{
			Destroy(fadeTextMesh.gameObject);
		}
		combineItemData = null;
		foreach(ItemSlot itemSlot in itemSlots)
		{
			itemSlot.SetHighlighted(false);
		}
		itemDisplay.SetItemData(null);
		HoverFirstItemSlot();
	}


	////////////////////////////////////////////////////////////////////////////////
	// public functions ////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	public void ShowInventory()
	{
		// While the game is paused, opening does nothing at all, not even the sound.
		if(StatusGlobals.Instance.GetPaused())
		{
			return;
		}
		Audio.Instance.PlaySFX("UI/ui_open");
		combineItemData = null;
		itemDisplay.SetItemData(null);
		SetText("");
		// Each opening clears the previous selection, combine state and highlights, so no leftover
		// state carries over.
		foreach(ItemSlot itemSlot in itemSlots)
		{
			itemSlot.SetHighlighted(false);
		}

		overlayUIAnimator.FadeIn(0.5f, true);
		leftPanelPanAnimator.SetUp("right", Screen.width, true);
		rightPanelPanAnimator.SetUp("left", Screen.width, true);

		HoverFirstItemSlot();
	}
	
	/// <summary>
	/// Selects the first slot that holds an item and is not highlighted; when no such slot exists,
	/// it shows the empty-inventory message, unless a combine is in progress.
	/// </summary>
	private void HoverFirstItemSlot(bool combining = false)
	{
		foreach(ItemSlot itemSlot in itemSlots)
		{
			if(!itemSlot.GetHighlighted() && itemSlot.GetItemData() != null)
			{
				EventSystem.current.SetSelectedGameObject(itemSlot.gameObject, new BaseEventData(EventSystem.current));
				if(!combining)
				{
					SetText("inventory_instruction");
				}
				return;
			}
		}
		if(!combining)
		{
			SetText("inventory_empty");
		}
	}

	public void SetUnitData(UnitData value)
	{
		// The options panel gets the unit before Refresh, because its split and combine checks
		// read that unit's items.
		unitData = value;
		inventoryOptions.SetUnitData(value);
		Refresh();
	}

	public void Refresh()
	{
		if(itemSlots != null)
		{
			foreach(ItemSlot itemSlot in itemSlots)
			{
				// Each handler is removed before its slot is destroyed, so the old slot is no
				// longer subscribed to HandleEventClickItem.
				itemSlot.OnEventClickItem -= HandleEventClickItem;
				Destroy(itemSlot.gameObject);
			}
		}
		itemSlots = new List<ItemSlot>();

		for(int i=0; i<unitData.GetInt("itemSlots"); i++)
		{
			ItemSlot itemSlot = UIUtilities.CreatePrefab("InvertMouseSystem/Inventory/Prefabs/ItemSlot", itemSlotsHolder).GetComponent<ItemSlot>();
			itemSlot.OnEventClickItem += HandleEventClickItem;
			itemSlot.SetSprites(sprites);
			itemSlots.Add(itemSlot);
		}

		// Items fill the slots in list order; with 8 slots and 10 items, the last 2 items are not
		// shown.
		for(int i=0; i<UnitItemsManager.Instance.GetUnitItems(unitData).Count; i++)
		{
			if(i >= itemSlots.Count)
			{
				break;
			}
			itemSlots[i].SetItemData(UnitItemsManager.Instance.GetUnitItems(unitData)[i]);
		}
	}

	private void HandleEventClickItem(ItemData itemData)
	{
		// Clicks are ignored unless the global inventory flag is set.
		if(!StatusGlobals.Instance.inventory)
		{
			return;
		}

		if(combineItemData != null)
		{
			// After a successful combine, the options Cancel resets the whole screen; after a
			// failed one, combineItemData stays set, so the next click tries again with a new
			// second item.
			if(CombineManager.Instance.CombineItems(unitData, combineItemData, itemData))
			{
				Audio.Instance.PlaySFX("Inventory/item_combine");
				inventoryOptions.Cancel();
			}
			else
			{
				Audio.Instance.PlaySFX("UI/button_cancel");
				SetText("inventory_combine_fail");
			}
			return;
		}

		foreach(ItemSlot itemSlot in itemSlots)
		{
			// Only the slot holding the clicked item stays highlighted, which is how
			// HoverFirstItemSlot knows to skip it.
			itemSlot.SetHighlighted(itemSlot.GetItemData() == itemData);
		}
		inventoryOptions.HoverFirstButton();
		inventoryOptions.SetItemData(itemData);
		itemDisplay.SetItemData(itemData);
		SetText(itemData.GetString("description"));
	}

	public InventoryOptions GetInventoryOptions()
	{
		return inventoryOptions;
	}

	private void SetText(string value)
	{
		// Every message replaces the previous text object with a new one, instead of changing its
		// label.
		if(fadeTextMesh != null)
		{
			Destroy(fadeTextMesh.gameObject);
		}
		fadeTextMesh = UIUtilities.CreatePrefab("InvertMouseSystem/Inventory/Prefabs/InventoryFadeTextMesh", textHolder).GetComponent<FadeTextMesh>();
		// Setting both multipliers to zero means commas and periods add no extra pause while the
		// text fades in.
		fadeTextMesh.commaMultiplier = 0f;
		fadeTextMesh.periodMultiplier = 0f;
		UIUtilities.AddTextFontHandler(fadeTextMesh.gameObject);
		fadeTextMesh.SetLabel(value, true);
	}
}
