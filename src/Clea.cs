using UnityEngine;


public class Clea: MonoBehaviour
{
	public int chaosLevel;
	public bool manaLight;

	// A press of "Interact" performs the interaction of the interactable the player touches.
	private void Update()
	{
		Unit unit = GetComponent<Unit>();
		if(Input.GetButtonDown("Interact") && InteractableManager.Instance.dictUnitInteractable.TryGetValue(unit.unitData, out Interactable interactable))
		{
			interactable.PerformInteraction(unit);
		}
	}

	public int GetChaosLevel()
	{
		return chaosLevel;
	}

	public void PurgeChaos()
	{
		chaosLevel = 0;
	}

	public void ActivateManaLight()
	{
		manaLight = true;
	}
}
