/*
 * Tests the room scenes through Play's commands: the backpack, claiming equipment after a won
 * battle, the Tab key, the doors between rooms and towers, the HUD text and the digit validator.
 * PlayTests drives Play.Main through the console. Most tests begin with Play.Begin and "start",
 * then act by command and check RoomManager.Instance, PlayerData.Instance, the Scenes handles and
 * Play.Screen. Entries and Owned read the backpack list and the total of owned copies for the
 * assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RoomTests
{
    static string[] Entries(Transform list)
    {
        // Reads the ItemName of each backpack entry, in list order.
        return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).gameObject.GetComponent<BackpackItem>().ItemName).ToArray();
    }

    [Fact]
    public void BackpackListsEachOwnedCopyAndShowsTheSelectedOnesDetails()
    {
        Play.Begin();
        Play.Do("start");
        var first = PlayerData.Instance.ClaimAnEquipment();
        var second = PlayerData.Instance.ClaimAnEquipment();
        Play.Do("door 0");
        Play.Do("tab");

        // Both sides are sorted, so the test doesn't depend on the order of the list.
        Assert.Equal(new[] { first.name, second.name }.OrderBy(n => n), Entries(Scenes.BackpackList).OrderBy(n => n));
        var entry = Scenes.BackpackList.GetChild(0).gameObject.GetComponent<BackpackItem>();
        // "select 1" picks the first entry, whose name and details the info panel must then show.
        Play.Do("select 1");
        Assert.Contains("BackpackInfoTitle: " + entry.ItemName + "\n", Play.Screen());
        Assert.Contains("BackpackInfoDetails: " + entry.ItemDetails + "\n", Play.Screen());
    }

    static int Owned()
    {
        // Null slots in the list count as none owned.
        return PlayerData.Instance.EquipmentList.Sum(eq => eq == null ? 0 : eq.ownCounts);
    }

    [Fact]
    public void AWonBattleShowsTheClaimAndTheSecondClaimFollowsOnceTheFirstPanelIsClosed()
    {
        Play.Begin();
        Play.Do("start");
        RoomManager.Instance.StartBattle();
        // The scene name that FinishBattle returns is loaded; the empty command lets the frame
        // pass in which SceneManager loads it.
        SceneManager.LoadScene(RoomManager.Instance.FinishBattle());
        Play.Do("");

        // Exactly one equipment is owned once after the win, and the claim panel names it.
        var claimed = PlayerData.Instance.EquipmentList.Single(eq => eq != null && eq.ownCounts == 1);
        Assert.Contains("ClaimTitle: " + claimed.name + "\n", Play.Screen());
        // Tab closes the first claim panel and claim2 gives a second equipment; after another tab
        // and a frame, a third claim appears, so three copies are owned and listed.
        Play.Do("tab");
        Play.Do("claim2");
        Assert.Equal(2, Owned());
        Play.Do("tab");
        Play.Do("");
        Assert.Equal(3, Owned());
        Assert.Contains("ClaimTitle: ", Play.Screen());
        Assert.Equal(3, Scenes.BackpackList.childCount);
    }

    [Fact]
    public void TabTogglesTheBackpackClosesTheClaimFirstAndIsIgnoredWhileChoosing()
    {
        Play.Begin();
        Play.Do("start");
        Play.Do("tab");
        Assert.True(Scenes.BackpackList.gameObject.activeInHierarchy);
        Play.Do("tab");
        Assert.False(Scenes.BackpackList.gameObject.activeInHierarchy);

        // With the claim panel open, Tab closes it instead of opening the backpack.
        Scenes.UIManager.ClaimEquipmentUpdate();
        Play.Do("tab");
        Assert.DoesNotContain("ClaimTitle", Play.Screen());
        Assert.False(Scenes.BackpackList.gameObject.activeInHierarchy);

        // While the choose panel is open, Tab is ignored.
        Play.Do("choose");
        Play.Do("tab");
        Assert.False(Scenes.BackpackList.gameObject.activeInHierarchy);
        Assert.True(Scenes.ChooseList.gameObject.activeInHierarchy);
    }

    [Fact]
    public void RoomManagerKeepsItsStateThroughASceneLoad()
    {
        Play.Begin();
        Play.Do("start");
        var roomManager = RoomManager.Instance;
        // Getting the same instance back after the scene load shows that RoomManager outlives the
        // load; door 3 leads to room 2.
        Play.Do("door 3");
        Assert.Same(roomManager, RoomManager.Instance);
        Assert.Equal(2, RoomManager.Instance.CurrentRoom);
    }

    [Fact]
    public void DoorsClimbTurnBackNeedAWinToStepDownAndLeadThroughTheTowersToTheEnd()
    {
        Play.Begin();
        Play.Do("start");
        RoomManager.Instance.theNumberOfTower = 2;
        for (int tower = 1; tower <= 2; tower++)
        {
            Assert.Equal(tower, RoomManager.Instance.CurrentTower);
            // Nine door-1 steps climb from room 1 to 10, and door 2 then steps back to 9.
            for (int room = 1; room < 10; room++) Play.Do("door 1");
            Assert.Equal(10, RoomManager.Instance.CurrentRoom);
            Play.Do("door 2");
            Assert.Equal(9, RoomManager.Instance.CurrentRoom);

            // With no win since the last step, door 2 neither moves nor loads a scene.
            string scene = Engine.SceneName;
            Play.Do("door 2");
            Assert.Equal(9, RoomManager.Instance.CurrentRoom);
            Assert.Equal(scene, Engine.SceneName);

            for (int room = 9; room > 1; room--)
            {
                // Each FinishBattle grants one step down, and eight of them reach room 1.
                RoomManager.Instance.FinishBattle();
                Play.Do("door 2");
            }
            Assert.Equal(1, RoomManager.Instance.CurrentRoom);
            // The limit grows by 5 a tower: 10 in tower 1 and 15 in tower 2.
            Assert.Equal(5 + 5 * tower, RoomManager.Instance.CurrentEquipLimit);
            // door 0 in room 1 moves on to the next tower, and after the last tower it moves to
            // the Win scene, leaving CurrentTower at 2.
            Play.Do("door 0");
        }
        Assert.Equal("Win", Engine.SceneName);
        Assert.Equal(2, RoomManager.Instance.CurrentTower);
    }

    [Fact]
    public void TheHudOfATowerTwoRoomOnTheWayBackReadsTowerAndDirection()
    {
        Play.Begin();
        Play.Do("start");
        RoomManager.Instance.ToNextTower();
        // Climbing to room 10 and stepping back leaves a tower-2 room on the way back.
        for (int room = 1; room < 10; room++) Play.Do("door 1");
        Play.Do("door 2");
        Assert.Contains("TowerCount: ROOTS: 2\n", Play.Screen());
        Assert.Contains("Direction: RETURN & FIGHT !\n", Play.Screen());
    }

    [Fact]
    public void ADoorDoesNothingWhileTheBackpackIsOpen()
    {
        Play.Begin();
        Play.Do("start");
        Play.Do("tab");
        // With the backpack open, the door leaves the room at 1.
        Play.Do("door 0");
        Assert.Equal(1, RoomManager.Instance.CurrentRoom);
    }

    [Fact]
    public void TheDigitFieldKeepsOnlyTheDigitsMovingTheCaretForEach()
    {
        var validator = new TMPro.TMP_DigitValidator();
        string text = "";
        int caret = 0;
        // Each character goes through Validate as if typed: the letters and the dash are dropped,
        // and the caret ends after the three digits that are kept.
        foreach (char ch in "a1b2-3c") validator.Validate(ref text, ref caret, ch);
        Assert.Equal("123", text);
        Assert.Equal(3, caret);
    }
}

public class PlayTests
{
    [Fact]
    public void TheStartCommandPlaysTypedCommandsFromTheMenu()
    {
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        // Output is captured and input is read line by line from the string; the commands cover
        // the backpack with nothing owned, the choose panel, a click on a missing entry, quit and
        // a second start.
        System.Console.SetIn(new System.IO.StringReader("start\ntab\ntab\nchoose\nclick left 1\nquit\nstart\n"));
        Play.Main();
        string shown = output.ToString();
        // Each command is echoed as "> command" before the next screen, whose header names the
        // scene in brackets.
        Assert.StartsWith("[Menu]\nTitle: ", shown);
        Assert.Contains("> start\n[Room", shown);
        Assert.Contains("> tab\n[Room", shown);
        Assert.Contains("BackpackList: (empty)", shown);
        Assert.Contains("SelectedNumber: 0/10\nBattleButton: can be pressed\n", shown);
        Assert.Contains("> click left 1\nCan't: there is no such entry\n", shown);
        Assert.EndsWith("ChooseInfoDetails: \n\n", shown);
    }
}
