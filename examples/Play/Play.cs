/*
 * Drives the game from typed text: Main builds the menu through Begin, then for each input line
 * echoes it, has Do act on it and run a frame on Engine, and prints the Screen that results. Act
 * maps the first word to a call on the objects that Scenes keeps. Need, InRoom, Side, Number and
 * Entry check that the command can apply, and throw Refusal before the call if not. Begin
 * registers Scenes.Load before asking for the menu, because the loader is only called once
 * Engine.Frame applies a pending scene.
 */
using System;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game on the stand-in: loads the scenes, runs a frame after each
/// command that the player types, one a line, and prints what the screen shows.
/// </summary>
public static class Play
{
    // the seconds that a frame lasts
    const float FrameTime = 0.1f;

    /// <summary>
    /// printed by the help command; the first word of each line is what Act's switch matches.
    /// </summary>
    const string Help = @"start                  press Start on the menu
tab                    press Tab
select N               select entry N of the backpack
choose                 open the choose-equipment panel
highlight left|right N highlight entry N of the left (owned) or right (chosen) panel
click left|right N     click entry N of the left or right panel
enemy N                pick enemy N
battle                 press the battle button
door N                 take door N: 0 genesis, 1 pre, 2 battle, 3 claim
claim2                 claim two equipments (the boss reward button)
hud                    turn the HUD to the way back
restart                the fail panel's button: a new journey
wait                   let time pass until the battle ends
type TEXT              type into the digit-only field
help                   list the commands
quit                   stop
";

    /// <summary>
    /// Thrown by Need when a command can't apply; Do catches only this type, so any other exception
    /// from game code leaves Main.
    /// </summary>
    class Refusal : Exception
    {
        public Refusal(string message) : base(message) { }
    }

    /// <summary>
    /// Input ends at end of stream or at a line that is quit once trimmed; "quit now" reaches Act
    /// and is refused.
    /// </summary>
    public static void Main()
    {
        Begin();
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // the echo puts each command above its result in a transcript of piped input.
            Console.WriteLine("> " + line);
            Console.Write(Do(line));
            Console.Write(Screen());
        }
    }

    /// <summary>
    /// Reset first ends the objects of an earlier run, persistent ones too; the menu only exists
    /// after the Frame below applies the pending load.
    /// </summary>
    public static void Begin()
    {
        Engine.Reset();
        Engine.RegisterSceneLoader(Scenes.Load);
        SceneManager.LoadScene("Menu");
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Does what the command says and runs one frame; a command that can't apply changes nothing
    /// and says why.
    /// </summary>
    public static string Do(string command)
    {
        // RemoveEmptyEntries makes "door  2" two words, and a blank line gives none, so it only
        // runs a frame.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            string said = words.Length == 0 ? "" : Act(words);
            // the frame lets Start, Update and any scene load the command asked for happen before
            // Screen prints; a Refusal skips it, so no time passes.
            Engine.Frame(FrameTime);
            return said;
        }
        catch (Refusal refusal)
        {
            return "Can't: " + refusal.Message + "\n";
        }
    }

    static string Act(string[] words)
    {
        switch (words[0])
        {
            case "start":
                // SceneName is set by Engine.Frame when it applies a load.
                Need(Engine.SceneName == "Menu", "Start is on the menu");
                RoomManager.Instance.StartNewJourney();
                break;
            case "tab":
                Engine.PressKey(KeyCode.Tab);
                break;
            case "select":
                // null is the event data the UI would pass; BackpackItemChoosable's handlers don't
                // read it.
                Entry<BackpackItem>(Scenes.BackpackList, words, 1).OnItemSelected(null);
                break;
            case "choose":
                InRoom().ChooseEquipment();
                break;
            case "highlight":
                Entry<BackpackItemChoosable>(Side(words), words, 2).OnItemHighlighted(null);
                break;
            case "click":
                Entry<BackpackItemChoosable>(Side(words), words, 2).OnItemClicked(null);
                break;
            case "enemy":
                Entry<BackpackItemChoosable>(Scenes.EnemyList, words, 1).OnItemClicked(null);
                break;
            case "battle":
                // Shown needs the button active in the hierarchy, so it is refused while the
                // choose panel is hidden even when interactable.
                Need(Shown(Scenes.BattleButton) && Scenes.BattleButton.interactable, "the battle button can't be pressed");
                Scenes.Choose.StartBattle();
                break;
            case "door":
                // checked first because Doors is set by Scenes.Room together with UIManager, so
                // before any room it is still null.
                InRoom();
                // with four doors the range is 0 to 3; "door 4" is refused.
                Scenes.Doors[Number(words, 1, 0, Scenes.Doors.Length - 1)].OnDoorClicked();
                break;
            case "claim2":
                InRoom().ClaimTwoEquipmentsUpdate();
                break;
            case "hud":
                InRoom().ChangeHUDDirection();
                break;
            case "restart":
                // failUI is the FailPanel object that Scenes.BattleScene builds inactive.
                Need(Scenes.BattleUI != null && Scenes.BattleUI.failUI.activeSelf, "the fail panel is not shown");
                Scenes.Battle.RestartJourney();
                break;
            case "wait":
                return Wait();
            case "type":
                Need(Scenes.DigitField != null, "there is no digit-only field here");
                // as a TextMeshPro field does: each typed character goes through the validator
                var validator = new TMP_DigitValidator();
                string text = Scenes.DigitField.text;
                // the caret starts at the end of the current text.
                int caret = text.Length;
                // the words are rejoined with single spaces, since the split dropped runs of
                // spaces.
                foreach (char ch in string.Join(" ", words.Skip(1))) validator.Validate(ref text, ref caret, ch);
                Scenes.DigitField.text = text;
                break;
            case "help":
                return Help;
            default:
                throw new Refusal("no such command; help lists them");
        }
        return "";
    }

    // Runs the frames of the battle until it ends, and returns each new broadcast line.
    static string Wait()
    {
        Need(Scenes.Battle != null, "nothing happens over time here");
        var said = new StringBuilder();
        // starts from the broadcast already shown, so only lines that come later are returned.
        string last = Scenes.BattleUI.getBroadCastText();
        // besides the fail panel, the loop stops when BattleUI compares equal to null, and else
        // after 100000 frames, which at FrameTime 0.1 is 10000 seconds.
        for (int frame = 0; Scenes.BattleUI != null && !Scenes.BattleUI.failUI.activeSelf && frame < 100000; frame++)
        {
            Engine.Frame(FrameTime);
            // checked again because the frame just run may have loaded another scene.
            if (Scenes.BattleUI != null && Scenes.BattleUI.getBroadCastText() != last)
            {
                last = Scenes.BattleUI.getBroadCastText();
                said.AppendLine(last);
            }
        }
        return said.ToString();
    }

    /// <summary>
    /// Do prints the reason after "Can't: ".
    /// </summary>
    static void Need(bool condition, string why)
    {
        if (!condition) throw new Refusal(why);
    }

    static UIManager InRoom()
    {
        Need(Scenes.UIManager != null, "there is no room here");
        return Scenes.UIManager;
    }

    /// <summary>
    /// activeInHierarchy is false under any inactive ancestor, as for the lists of the choose panel
    /// until it is shown.
    /// </summary>
    static bool Shown(Component component)
    {
        return component != null && component.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// The range is inclusive; a missing word, a failed parse or an out-of-range number all give
    /// the same refusal.
    /// </summary>
    static int Number(string[] words, int at, int first, int last)
    {
        // needs a value because && can skip TryParse when the word is missing.
        int number = 0;
        Need(words.Length > at && int.TryParse(words[at], out number) && number >= first && number <= last, "there is no such entry");
        return number;
    }

    static RectTransform Side(string[] words)
    {
        // the length test guards words[1] by short-circuit.
        Need(words.Length > 1 && (words[1] == "left" || words[1] == "right"), "say left or right");
        return words[1] == "left" ? Scenes.ChooseList : Scenes.ChosenList;
    }

    /// <summary>
    /// Entries are numbered from 1 as Screen prints them: "click right 2" takes child 1 of
    /// ChosenList. An empty list has the range 1 to 0, so every number is refused.
    /// </summary>
    static T Entry<T>(RectTransform list, string[] words, int at) where T : BackpackItem
    {
        Need(Shown(list), "that list is not open");
        return list.GetChild(Number(words, at, 1, list.childCount) - 1).gameObject.GetComponent<T>();
    }

    /// <summary>
    /// The scene, every active Text by its object's name, the entries of each open list, numbered,
    /// and whether each button can be pressed.
    /// </summary>
    public static string Screen()
    {
        // the header names the scene that loaded last.
        var screen = new StringBuilder("[" + Engine.SceneName + "]\n");
        foreach (var root in Engine.Roots) Show(root.transform, screen);
        // the blank line parts one screen from the next.
        return screen.AppendLine().ToString();
    }

    static void Show(Transform node, StringBuilder screen)
    {
        var gameObject = node.gameObject;
        // an inactive object hides its whole subtree.
        if (!gameObject.activeInHierarchy) return;
        var text = gameObject.GetComponent<Text>();
        var button = gameObject.GetComponent<Button>();
        // continuation lines are indented four spaces under the name.
        if (text != null) screen.AppendLine(gameObject.name + ": " + text.text.Replace("\n", "\n    "));
        if (button != null) screen.AppendLine(gameObject.name + (button.interactable ? ": can be pressed" : ": can't be pressed"));
        // the four lists Act reaches print as numbered entries and are not walked further, so
        // their entries' own texts and buttons don't show.
        if (node == Scenes.BackpackList || node == Scenes.ChooseList || node == Scenes.ChosenList || node == Scenes.EnemyList)
        {
            screen.AppendLine(gameObject.name + ":" + (node.childCount == 0 ? " (empty)" : ""));
            for (int i = 0; i < node.childCount; i++)
            {
                screen.AppendLine($"  {i + 1}. {node.GetChild(i).gameObject.GetComponent<BackpackItem>().ItemName}");
            }
            return;
        }
        for (int i = 0; i < node.childCount; i++) Show(node.GetChild(i), screen);
    }
}
