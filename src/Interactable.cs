using UnityEngine;


public class Interactable: MonoBehaviour
{
	// The id of the item this wants, set in the scene; "" for none.
	public string item = "";
	protected BoxCollider2D boxCollider2D;

	protected virtual void Awake()
	{
		boxCollider2D = GetComponent<BoxCollider2D>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		Unit unit = other.GetComponent<Unit>();
		if(unit != null)
		{
			InteractableManager.Instance.dictUnitInteractable[unit.unitData] = this;
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		Unit unit = other.GetComponent<Unit>();
		if(unit != null && Touches(unit))
		{
			InteractableManager.Instance.dictUnitInteractable.Remove(unit.unitData);
		}
	}

	private bool Touches(Unit unit)
	{
		InteractableManager.Instance.dictUnitInteractable.TryGetValue(unit.unitData, out Interactable touched);
		return touched == this;
	}

	public bool GetEnabled(Unit unit)
	{
		return item == "" && Touches(unit);
	}

	public virtual bool PerformInteraction(Unit unit, float volumeAmplifier = 1f)
	{
		return GetEnabled(unit);
	}

	public string GetItem()
	{
		return item;
	}

	public void ApplyItem()
	{
		item = "";
	}
}
