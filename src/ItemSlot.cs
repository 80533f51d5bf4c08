using UnityEngine;
using UnityEngine.UI;


public class ItemSlot: SpriteComponent
{
	public delegate void EventClickItem(ItemData itemData);
	public event EventClickItem OnEventClickItem;

	private Button button;
	private Image image;
	private ItemData itemData;
	private bool highlighted;

	private void Awake()
	{
		button = GetComponent<Button>();
		image = GetComponent<Image>();
		// An empty slot cannot be pressed.
		button.interactable = false;
		button.onClick.AddListener(Click);
	}

	private void Click()
	{
		if(OnEventClickItem != null)
		{
			OnEventClickItem(itemData);
		}
	}

	public void SetSprites(Sprite[] value)
	{
		sprites = value;
	}

	public void SetItemData(ItemData value)
	{
		itemData = value;
		button.interactable = true;
		image.sprite = GetSprite("items_" + itemData.GetString("name"), sprites);
	}

	public ItemData GetItemData()
	{
		return itemData;
	}

	public void SetHighlighted(bool value)
	{
		highlighted = value;
	}

	public bool GetHighlighted()
	{
		return highlighted;
	}
}
