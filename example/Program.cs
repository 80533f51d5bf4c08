// The start: the host's part. It builds the scene, reads commands from standard input, runs frames
// after each and prints what the screen shows.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;


public static class Scene
{
	public static Unit player;
	public static Interactable door;

	// A fresh scene: the previous one destroyed and the managers reset.
	public static void Build(params string[] itemIds)
	{
		Host.Clear();
		foreach(FieldInfo field in typeof(Inventory).Assembly.GetTypes().Select(t => t.GetField("Instance")))
		{
			if(field != null && !field.FieldType.IsSubclassOf(typeof(MonoBehaviour)))
			{
				field.SetValue(null, Activator.CreateInstance(field.FieldType));
			}
		}
		GameObject managers = new GameObject("Managers");
		managers.AddComponent<InventoryManager>();
		managers.AddComponent<Audio>();

		GameObject playerObject = new GameObject("Player");
		playerObject.AddComponent<BoxCollider2D>().size = new Vector2(1f, 2f);
		player = playerObject.AddComponent<Unit>();
		player.unitData = new UnitData("1");
		playerObject.AddComponent<Clea>().chaosLevel = 1;
		UnitManager.Instance.player = player;
		AreaManager.Instance.dictUnitDataAreaData[player.unitData] = new AreaData("1");
		foreach(string id in itemIds)
		{
			UnitItemsManager.Instance.AddItem(player.unitData, new ItemData(id));
		}

		GameObject doorObject = new GameObject("Door");
		doorObject.transform.localPosition = new Vector3(40f, 0f, 0f);
		doorObject.AddComponent<BoxCollider2D>().size = new Vector2(2f, 4f);
		door = doorObject.AddComponent<Interactable>();
		door.item = "3";

		ItemData lying = new ItemData("1");
		lying.GetStat("pos").x = -20f;
		ItemManager.Instance.SpawnItem(lying, AreaManager.Instance.GetDictUnitDataAreaData(player.unitData));
	}

	// Inventory, Cancel, Interact; slot N; walk X; wait N (frames); or a button's name.
	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		switch(words[0])
		{
			case "Inventory": case "Cancel": case "Interact":
				Host.Press(words[0]);
				break;
			case "slot":
				InventoryManager.Instance.inventory.GetComponentsInChildren<ItemSlot>()[int.Parse(words[1]) - 1].GetComponent<Button>().Press();
				break;
			case "walk":
				player.transform.localPosition = new Vector3(float.Parse(words[1]), 0f, 0f);
				break;
			case "wait":
				frames = int.Parse(words[1]);
				break;
			default:
				Host.components.OfType<Button>().First(b => b.gameObject.name == words[0]).Press();
				break;
		}
		for(int i=0; i<frames; i++)
		{
			Host.Frame();
		}
	}

	public static string Show()
	{
		string screen = "";
		Inventory inventory = InventoryManager.Instance.inventory;
		GameObject selected = EventSystem.current.currentSelectedGameObject;
		if(inventory != null)
		{
			TextMeshProUGUI text = inventory.transform.Find("Panel/RightPanel/TextPanel/TextHolder").GetComponentInChildren<TextMeshProUGUI>();
			Transform display = inventory.transform.Find("Panel/RightPanel/ItemDisplay/Open");
			screen += "text: " + text.text.Substring(0, Math.Min(text.maxVisibleCharacters, text.text.Length)) + "\nslots:"
				+ string.Concat(inventory.GetComponentsInChildren<ItemSlot>().Select((s, i) => " " + (i + 1) + "." + (s.GetItemData()?.GetString("name") ?? "-")
				+ (s.GetHighlighted() ? "*" : "") + (s.gameObject == selected ? "<" : "")))
				+ "\noptions:" + string.Concat(inventory.GetInventoryOptions().GetComponentsInChildren<Button>().Select(b => " " + b.gameObject.name
				+ (b.interactable ? "" : "(off)") + (b.gameObject == selected ? "<" : "")))
				+ "\ndisplay: " + (display.gameObject.activeSelf ? display.Find("Item").GetComponent<Image>().sprite.name : "closed")
				+ $"\noverlay alpha {inventory.transform.Find("Overlay").GetComponent<CanvasGroup>().alpha:0.0}, panels x "
				+ inventory.transform.Find("Panel/LeftPanel").localPosition.x + " " + inventory.transform.Find("Panel/RightPanel").localPosition.x + "\n";
		}
		return screen + "pickups:" + string.Concat(Host.components.OfType<Item>().Select(i => $" {i.GetItemData().GetString("name")} ({i.transform.localPosition.x}, {i.transform.Find("ChildObj").localPosition.y:0.00})"))
			+ "\ndoor wants: " + (door.GetItem() == "" ? "nothing" : new ItemData(door.GetItem()).GetString("name"))
			+ $"\nplayer x {player.transform.localPosition.x}, mana light {(player.GetComponent<Clea>().manaLight ? "on" : "off")}, chaos {player.GetComponent<Clea>().chaosLevel}";
	}

	public static void Main()
	{
		Build("1", "2", "2", "3", "4", "5");
		Console.WriteLine(Show());
		for(string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			if(line.Trim() != "")
			{
				Console.WriteLine("> " + line);
				try
				{
					Run(line);
				}
				catch(Exception)
				{
					Console.WriteLine("nothing to do: " + line);
				}
				Console.WriteLine(Show());
			}
		}
	}
}
