/*
 * Tests that the info dialogue runs the handler of the clicked button, resets the time scale and
 * closes. Also tests that the equipment script equips known item ids, warns about an unknown id
 * and then removes itself.
 */
using System.Linq;
using RALSALIO;
using UnityEngine;
using Xunit;

public class DialogueAndEquipTests
{
    [Fact]
    public void The_info_dialogue_runs_the_handler_of_the_button_clicked_closes_and_resets_the_time_scale()
    {
        using Game game = new Game().ToMenu();
        // The same checks run once per button. The dialogue is hidden at once, but it is gone from
        // the scene only after 1.1 seconds.
        foreach (string button in new[] { "OkayButton", "CloseButton" })
        {
            string ran = null;
            Dialogue.InstantiateInfoDialogue().SetOnClickOkay(() => ran += "okay").SetOnClickClose(() => ran += "close").PauseScene();
            game.Do("click InfoDialogue(Clone)/" + button);
            Assert.Equal(button == "OkayButton" ? "okay" : "close", ran);
            Assert.Equal(1f, Time.timeScale);
            Assert.False(game.Active("InfoDialogue(Clone)"));
            game.Do("wait 1.1");
            Assert.Null(game.Find("InfoDialogue(Clone)"));
        }
    }

    [Fact]
    public void Known_items_are_equipped_an_unknown_id_is_logged_and_the_script_removes_itself()
    {
        using Game game = new Game().ToMenu();
        // Ids 1 and 2 resolve, while 99 only logs a warning. Each equipped item must have a
        // quality from 0 to 11 and a level inside its base item's range.
        InvGameItem[] items = game.Get<InvEquipment>("Equipment").equipped.ToArray();
        Assert.Equal(new[] { 1, 2 }, items.Select(item => item.id));
        Assert.All(items, item => Assert.InRange((int)item.quality, 0, 11));
        Assert.All(items, item => Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel));
        Assert.Contains("warning: Can't resolve the item ID of 99", game.Lines);
        Assert.Null(game.Get<EquipItems>("Equipment"));
    }
}
