using UnityEngine;


public class Unit: MonoBehaviour
{
	public UnitData unitData;
}
