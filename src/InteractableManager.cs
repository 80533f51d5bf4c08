using System.Collections.Generic;


public class InteractableManager
{
	public static InteractableManager Instance = new InteractableManager();
	public Dictionary<UnitData, Interactable> dictUnitInteractable = new Dictionary<UnitData, Interactable>();
}
