using System;
using System.Collections.Generic;
using System.IO;
using Xunit;


public class InventoryTests
{
	private static readonly string[] carried = { "1", "2", "2", "3", "4", "5" };

	// The example's scene, fresh, driven by its commands: returns the sounds played and the screen.
	private static string Play(string[] items, params string[] commands)
	{
		Scene.Build(items);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach(string command in commands)
		{
			Scene.Run(command);
		}
		return output + Scene.Show();
	}

	private static List<ItemData> Items()
	{
		return UnitItemsManager.Instance.GetUnitItems(Scene.player.unitData);
	}

	[Fact]
	public void OpenShowsTheSlotsAndArrives()
	{
		Assert.Contains("sound: ui_open", Play(carried, "Inventory"));
		Assert.Contains("overlay alpha 0.0, panels x -1920 1920", Scene.Show());
		Scene.Run("wait 5");
		Assert.Contains("text: Choose an item.\nslots: 1.candle< 2.potion 3.potion 4.key 5.handle 6.head 7.- 8.-\n", Scene.Show());
		Assert.Contains("overlay alpha 1.0, panels x 0 0", Scene.Show());
	}

	[Fact]
	public void OpenEmptyOrWhilePaused()
	{
		Assert.Contains("text: You carry nothing.", Play(new string[0], "Inventory", "wait 10"));
		Scene.Build(carried);
		StatusGlobals.Instance.paused = true;
		Scene.Run("Inventory");
		Assert.Null(InventoryManager.Instance.inventory);
	}

	[Fact]
	public void CancelClearsTheSelectionThenCloses()
	{
		string screen = Play(carried, "Inventory", "slot 2", "Cancel", "wait 1");
		Assert.Contains("slots: 1.candle< 2.potion 3.potion", screen);
		Assert.Contains("display: closed", screen);
		Assert.Contains("options: UseButton(off) CombineButton(off)", screen);
		Scene.Run("Cancel");
		Assert.Null(InventoryManager.Instance.inventory);
		Assert.False(StatusGlobals.Instance.inventory);
	}

	[Fact]
	public void SelectShowsTheItem()
	{
		string screen = Play(carried, "Inventory", "slot 2", "slot 8");
		Assert.Contains("slots: 1.candle 2.potion* 3.potion 4.key", screen);
		Assert.Contains("options: UseButton< CombineButton SplitButton(off) DropButton\ndisplay: items_potion", screen);
		Assert.DoesNotContain("text: A bitter potion. It clears the mind of chaos.", screen);
		Scene.Run("wait 10");
		Assert.Contains("text: A bitter potion. It clears the mind of chaos.", Scene.Show());
	}

	[Fact]
	public void SplitCheckResults()
	{
		Assert.Contains("SplitButton(off)", Play(new[] { "6", "1", "1", "1", "1", "1", "1", "1" }, "Inventory", "slot 1"));
		Assert.Equal("splitFailNoSpace", CombineManager.Instance.Split(Scene.player.unitData, Items()[0], false));
		Scene.Build("1", "6");
		Assert.Equal("splitFail", CombineManager.Instance.Split(Scene.player.unitData, null, true));
		Assert.Equal("splitFail", CombineManager.Instance.Split(Scene.player.unitData, Items()[0], false));
		Assert.Equal("splitSuccess", CombineManager.Instance.Split(Scene.player.unitData, Items()[1], true));
		Assert.Equal(2, Items().Count);
	}

	[Fact]
	public void UseTheCandle()
	{
		string screen = Play(carried, "Inventory", "slot 1", "UseButton");
		Assert.Contains("mana light on", screen);
		Assert.DoesNotContain("slots:", screen);
		Assert.Equal(5, Items().Count);
	}

	[Fact]
	public void UseRules()
	{
		string screen = Play(new[] { "2", "2", "3" }, "Inventory", "slot 1", "UseButton", "Inventory", "slot 1", "UseButton", "slot 2", "UseButton", "wait 10");
		Assert.Contains("chaos 0", screen);
		Assert.Contains("text: That is of no use here.", screen);
		Assert.Contains("sound: button_cancel", screen);
		Assert.Equal(2, Items().Count);
		screen = Play(new[] { "3" }, "walk 40", "Inventory", "slot 1", "UseButton");
		Assert.Contains("door wants: nothing", screen);
		Assert.DoesNotContain("slots:", screen);
		Assert.Equal(1, Items().Count);
	}

	[Fact]
	public void CombineTwoParts()
	{
		string screen = Play(carried, "Inventory", "slot 6", "CombineButton", "slot 5");
		Assert.Contains("sound: item_combine", screen);
		Assert.Contains("5.hammer 6.- ", screen);
	}

	[Fact]
	public void SplitTheWhole()
	{
		string screen = Play(new[] { "6" }, "Inventory", "slot 1", "SplitButton");
		Assert.Contains("sound: button_click", screen);
		Assert.Contains("slots: 1.handle< 2.head 3.- ", screen);
	}

	[Fact]
	public void CombineRules()
	{
		string screen = Play(new[] { "1", "4", "4", "5" }, "Inventory", "slot 1", "CombineButton", "slot 2", "slot 3", "slot 1", "wait 10");
		Assert.Contains("text: Those do not go together.", screen);
		Assert.Contains("1.candle* 2.handle< 3.handle 4.head", screen);
		screen = Play(new[] { "1", "4", "4", "5" }, "Inventory", "slot 2", "CombineButton", "slot 2", "slot 3", "slot 4");
		Assert.Contains("slots: 1.candle< 2.handle 3.hammer 4.-", screen);
	}

	[Fact]
	public void DropLiesAtThePlayer()
	{
		string screen = Play(carried, "walk 12", "Inventory", "slot 1", "DropButton", "wait 2");
		Assert.Contains("sound: item_drop", screen);
		Assert.Contains("slots: 1.potion< ", screen);
		Assert.Contains("candle (12, ", screen);
		Assert.DoesNotContain("candle (12, 0.00)", screen);
	}

	[Fact]
	public void PickUpOnInteract()
	{
		Assert.Contains("candle (-20", Play(carried, "Interact"));
		Assert.DoesNotContain("candle (-20", Play(carried, "walk -20", "Interact"));
		Assert.Equal(7, Items().Count);
		Assert.Contains("candle (-20", Play(new[] { "1", "1", "1", "1", "1", "1", "1", "1" }, "walk -20", "Interact"));
	}
}
