/*
 * Shows either a closed image or, once an item is selected, an open view holding that item's
 * sprite. It loads sprites into the same ItemManager cache used by Item.
 */
using UnityEngine;
using UnityEngine.UI;


public class ItemDisplay: MonoBehaviour
{
	////////////////////////////////////////////////////////////////////////////////
	// private variables ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private GameObject closed;
	private GameObject open;
	private Image item;
	private ItemData itemData;


	////////////////////////////////////////////////////////////////////////////////
	// private functions ///////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	private void Awake()
	{
		closed = transform.Find("Closed").gameObject;
		open = transform.Find("Open").gameObject;
		open.SetActive(false);
		item = transform.Find("Open/Item").GetComponent<Image>();
	}


	////////////////////////////////////////////////////////////////////////////////
	// public functions ////////////////////////////////////////////////////////////
	////////////////////////////////////////////////////////////////////////////////
	public void SetItemData(ItemData value)
	{
		itemData = value;
		// Exactly one of the two views is active: closed when no item is set, open when an item is
		// set.
		closed.SetActive(itemData == null);
		open.SetActive(itemData != null);
		// For null, it returns before any sprite lookup, so clearing the display needs no item
		// name.
		if(itemData == null)
		{
			return;
		}
		SpriteComponent spriteComponent = gameObject.AddComponent<SpriteComponent>();
		// The first caller of either this method or Item.SetItemData loads the sprite set, and
		// later calls reuse the cache.
		if(ItemManager.Instance.sprites == null)
		{
			ItemManager.Instance.sprites = spriteComponent.LoadSprites("Images/Items");
		}
		item.sprite = spriteComponent.GetSprite("items_" + itemData.GetString("name"), ItemManager.Instance.sprites);
		Destroy(spriteComponent);
	}
}
