/*
 * Represents an item lying in the world that the player can interact with. Its sprite is chosen by
 * the item's name, and a Bobber on the child object moves it around its starting height.
 * Interacting with it opens ItemManager's item prompt.
 */
using UnityEngine;


public class Item: Interactable
{
	////////////////////////////////////////////////////////////////////////////////
	// private variables ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private ItemData itemData;
	private Bobber bobber;
	private GameObject childObj;


	////////////////////////////////////////////////////////////////////////////////
	// private functions ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	protected override void Awake()
	{
		base.Awake();
		// The collider is a fixed 5 by 5 area for interaction, whatever size the sprite is.
		boxCollider2D.size = new Vector2(5f, 5f);
		childObj = transform.Find("ChildObj").gameObject;
		bobber = childObj.AddComponent<Bobber>();
	}


	////////////////////////////////////////////////////////////////////////////////
	// public functions ////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	public void SetItemData(ItemData value)
	{
		itemData = value;
		// A temporary SpriteComponent is used only to load and look up sprites, and then
		// destroyed; the loaded set is cached in ItemManager.Instance.sprites and shared with
		// ItemDisplay.
		SpriteComponent spriteComponent = childObj.AddComponent<SpriteComponent>();
		if(ItemManager.Instance.sprites == null)
		{
			ItemManager.Instance.sprites = spriteComponent.LoadSprites("Images/Items");
		}
		// The sprite name is "items_" plus the item's name; for example, "candle" gives
		// "items_candle".
		childObj.GetComponent<SpriteRenderer>().sprite = spriteComponent.GetSprite("items_" + itemData.GetString("name"), ItemManager.Instance.sprites);
		Destroy(spriteComponent);

		// The bobber moves around the position the item has at this moment, so the item must be
		// placed before this call.
		bobber.defaultY = transform.localPosition.y;
	}

	public ItemData GetItemData()
	{
		return itemData;
	}

	public override bool PerformInteraction(Unit unit, float volumeAmplifier = 1f)
	{
		// When GetEnabled is false for this unit, no prompt appears and false is returned.
		if(!GetEnabled(unit))
		{
			return false;
		}

		ItemManager.Instance.ShowItemPrompt(unit, this);
		return true;
	}
}
