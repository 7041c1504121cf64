using UnityEngine;
using UnityEngine.UI;


public class UIManager : MonoBehaviour
{
    // the object to show all equipment player gets
    [SerializeField]
    private BackpackManager backpackManager;

    // the object to provide claim info
    [SerializeField]
    private ClaimInfoManager claimInfoManager;

    // the object to choose equipment to battle
    [SerializeField]
    private EquipmentChooseManager equipmentChooseManager;

    // the object to show HUD
    [SerializeField]
    private HUDManager mHUDManager;


    /// <summary>
    /// Set by the two-equipment claim. Update issues the second claim once the first claim panel is
    /// closed.
    /// </summary>
    private bool stillAnEquipToClaim=false;

    /// <summary>
    /// True while any panel is open, so other controls stay blocked.
    /// </summary>
    public bool DisablePlayerControl()
    {
        // disable others if any UI object is opened
        return backpackManager.IsOpened || claimInfoManager.IsOpened || equipmentChooseManager.IsOpened;
    }

    public void Start()
    {
        backpackManager.InitializeList();
        backpackManager.Hide();
        claimInfoManager.Hide();
        equipmentChooseManager.Hide();

        stillAnEquipToClaim = false;
        // check if player get an equipment
        if (RoomManager.Instance.ReturnFromBattle && RoomManager.Instance.BeatEnemy)
        {
            ClaimEquipmentUpdate();
        }
    }

    // for normal enemy
    public void ClaimEquipmentUpdate()
    {
        // The claim rebuilds the backpack list, and the backpack is hidden so only the claim panel
        // is open.
        backpackManager.Hide();
        // update UI
        var eq = backpackManager.ClaimAnEquipment();
        stillAnEquipToClaim = false;
        claimInfoManager.ShowEquipment(eq);
        claimInfoManager.Show();
    }

    // for MidBoss
    public void ClaimTwoEquipmentsUpdate()
    {
        backpackManager.Hide();
        // update UI
        var eq = backpackManager.ClaimAnEquipment();
        // The follow-up ClaimEquipmentUpdate clears this, so exactly two equipments are claimed.
        stillAnEquipToClaim = true;
        claimInfoManager.ShowEquipment(eq);
        claimInfoManager.Show();
    }

    public void ChangeHUDDirection()
    {
        mHUDManager.ChangeDirection();
    }

    public void ChooseEquipment()
    {
        equipmentChooseManager.Show();
    }

    // Update is called once per frame
    public void Update()
    {
        // The pending claim is checked before Tab, so a Tab press in that frame is ignored.
        if (!claimInfoManager.IsOpened && stillAnEquipToClaim)
        {
            ClaimEquipmentUpdate();
        }
        else if (Input.GetKeyDown(KeyCode.Tab))
        {
            // Tab does nothing while choosing equipment for battle.
            if (equipmentChooseManager.IsOpened) return;
            
            // Tab closes the claim panel first, then the backpack; otherwise it opens the
            // backpack.
            if (claimInfoManager.IsOpened)
            {
                claimInfoManager.Hide();
            }
            else if (backpackManager.IsOpened)
            {
                backpackManager.Hide();
            }
            else
            {
                backpackManager.Show();
            }
        }
    }
}
