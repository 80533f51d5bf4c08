using UnityEngine;


public class InventoryManager: MonoBehaviour
{
	public static InventoryManager Instance;
	public Inventory inventory;

	private void Awake()
	{
		Instance = this;
	}

	// "Inventory" opens the player's inventory, never while paused. "Cancel" clears a selection or
	// a combine under way, or else closes it.
	private void Update()
	{
		if(Input.GetButtonDown("Inventory") && inventory == null && !StatusGlobals.Instance.GetPaused())
		{
			inventory = UIUtilities.CreatePrefab("InvertMouseSystem/Inventory/Prefabs/Inventory", transform).GetComponent<Inventory>();
			StatusGlobals.Instance.inventory = true;
			inventory.SetUnitData(UnitManager.Instance.player.unitData);
			inventory.ShowInventory();
		}
		else if(Input.GetButtonDown("Cancel") && inventory != null)
		{
			if(inventory.GetInventoryOptions().GetItemData() != null)
			{
				inventory.GetInventoryOptions().Cancel();
			}
			else
			{
				DestroyInventory(true);
			}
		}
	}

	public void DestroyInventory(bool playSound)
	{
		if(playSound)
		{
			Audio.Instance.PlaySFX("UI/ui_close");
		}
		Destroy(inventory.gameObject);
		inventory = null;
		StatusGlobals.Instance.inventory = false;
	}
}
