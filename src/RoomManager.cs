/*
 * Persistent singleton that tracks a run through several towers of rooms and names the scene to
 * load next. On the way up, each non-battle door moves one room forward and records the door
 * choice and a random room layout. At room 10 the direction flips. On the way back, each battle
 * door needs a beaten enemy, except at room 10, and moves one room back through the recorded
 * history. At room 1 it moves to the next tower, which gets five more equipment slots, or returns
 * "Win" after the last tower. A move that is not allowed returns "Error" and changes nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomManager : MonoBehaviour
{
    private static RoomManager _instance;
    public static RoomManager Instance { get { return _instance; } }
    public SceneLoadScript sceneLoadScript;


    public int theNumberOfTower=5;
    private int currentTower = 0;
    private int currentRoom = 0;
    private int currentSelection = 0; // 0:genesis 1:pre 2:battle 3:claim

    private List<int> selectionHistory = new List<int>();   // 0:genesis 1:pre 2:battle 3:claim
    private List<int> roomHistory = new List<int>();        // 1:room1 2:room2 3:room3
    private bool goingBack = false;
    private bool beatEnemy = false;
    private bool returnFromBattle = false;
    private Vector2 playerPosition;

    private int currentEquipLimit=10;

    public int CurrentTower { get { return currentTower; }  }
    public int CurrentRoom { get { return currentRoom; } }
    public int CurrentSelection { get { return currentSelection; } }
    public bool GoingBack { get { return goingBack; } }
    public bool BeatEnemy { get { return beatEnemy; } }
    public bool ReturnFromBattle { get { return returnFromBattle; } }
    public Vector2 PlayerPosition
    {
        get { return playerPosition; }
        set { playerPosition = value; }
    }
    public int CurrentEquipLimit { get { return currentEquipLimit; } }


    void Awake()
    {
        // Seeds Unity's Random with the current millisecond, a value from 0 to 999, so room picks
        // vary between runs.
        Random.InitState(System.DateTime.Now.Millisecond);
        // A second RoomManager, for example one in a scene loaded again, destroys its own object,
        // so the first instance and its progress carry across scene loads.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public void StartBattle()
    {
        beatEnemy = false;
    }

    /// <summary>
    /// Marks the enemy beaten and returns the scene of the room on top of roomHistory, which must
    /// hold at least one entry.
    /// </summary>
    public string FinishBattle()
    {
        beatEnemy = true;
        returnFromBattle = true;

        int lastRoom = roomHistory[roomHistory.Count - 1];
        // Room codes map 1 to "Room", 2 to "Room2" and 3 to "Room3", and any other code to "Room".
        if (lastRoom == 1) return "Room";
        else if (lastRoom == 2) return "Room2";
        else if (lastRoom == 3) return "Room3";
        else return "Room";
    }

    public string NextRoom(int selection)   // 0:genesis 1:pre 2:battle 3:claim
    {
        // Reaching room 10 starts the return leg, and goingBack stays set until ToNextTower or
        // StartNewJourney clears it.
        if (currentRoom == 10) goingBack = true;
        returnFromBattle = false;

        if (goingBack)
        {
            // Back at room 1 on the return leg, any door moves on to the next tower.
            if (currentRoom == 1) return ToNextTower();

            if (selection != 2) return "Error";
            // At room 10 the battle door is allowed without a beaten enemy; below it, the enemy of
            // the current room must have been beaten.
            if (currentRoom != 10 && !beatEnemy) return "Error";

            // At room 5 with roomHistory [2,1,3,3,2], popping leaves [2,1,3,3], the room becomes
            // 4, and "Room3" is returned for code 3.
            roomHistory.RemoveAt(roomHistory.Count - 1);    // move
            currentSelection = selectionHistory[selectionHistory.Count - 1];
            selectionHistory.RemoveAt(selectionHistory.Count - 1);
            currentRoom--;          // move
            beatEnemy = false;
            int backTo = roomHistory[roomHistory.Count - 1];
            if (backTo == 1) return "Room";
            else if (backTo == 2) return "Room2";
            else if (backTo == 3) return "Room3";
            else return "Room";
        }
        else
        {
            // no fighting, go fighting first
            if (selection == 2) return "Error";

            // The history lists grow by one per forward step, so roomHistory holds one entry per
            // room reached.
            currentRoom++;  // move
            selectionHistory.Add(selection);
            beatEnemy = false;
            // Random.Range with int arguments excludes the upper bound, so the layout code is 1, 2
            // or 3.
            int nextUp = Random.Range(1, 4);
            roomHistory.Add(nextUp);
            if (nextUp == 1) return "Room";
            else if (nextUp == 2) return "Room2";
            else if (nextUp == 3) return "Room3";
            else return "Room";
        }
    }

    /// <summary>
    /// Resets player data and progress to tower 1 and room 0. NextRoom(0) then steps to room 1 and
    /// gives the scene to load.
    /// </summary>
    public void StartNewJourney()
    {
        PlayerData.Instance.Reset();
        currentTower = 1;
        currentRoom = 0;
        currentEquipLimit = 10;
        goingBack = false;
        selectionHistory.Clear();
        roomHistory.Clear();
        sceneLoadScript.LoadScene(NextRoom(0));
    }

    public string ToNextTower()
    {
        // theNumberOfTower starts at 5 and, when the last tower is reached, the run ends with
        // "Win". Otherwise the next tower starts with five more slots, for example 10 in tower 1
        // becomes 15 in tower 2.
        if (currentTower == theNumberOfTower) return "Win";
        currentTower++;
        currentRoom = 0;
        currentEquipLimit+=5;
        goingBack = false;
        selectionHistory.Clear();
        roomHistory.Clear();
        return NextRoom(0);
    }
}
