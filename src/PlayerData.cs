using System.Linq;
using UnityEngine;
using Actor;
using Equipments;

/// <summary>
/// Singleton holding the equipment the player owns and chooses for battle. A second instance
/// destroys its own GameObject in Awake, so the first one created stays the instance.
/// </summary>
public class PlayerData : MonoBehaviour
{
    private static PlayerData _instance;
    public static PlayerData Instance { get { return _instance; } }

    // the player's attributes at the beginning of a battle: max HP, ATK, DEF, DDG, hit rate,
    // critical chance, crit multiplier; the equipment and buffs are given by the battle
    public ActorInitAttributes initAttributes = new ActorInitAttributes(1000, 100, 20, 0.1f, 0.9f, 0.2f, 1.5f, null, null);

    // every kind of equipment once, indexed by its id; no equipment uses the ids below 11
    private Equipment[] equipmentList = ById(new DuYaDeYuMao(0), new TeZhiXiaoDao(0), new BuWaWa(0), new ChongNengBuQiang(0),
        new XingFengJi(0), new DaXueZi(0), new DieYi(0), new XueZi(0), new LianDao(0), new CaiDao(0), new ChuiJian(0),
        new SaiLeNieDeQuanShui(0), new BanJia(0), new TaiJiTu(0), new ShiHuaQuanZhang(0), new MeiDuShaDeTouFa(0),
        new LanSeKuLou(0), new GuNaLaQuanZhang(0), new ShaZhuDao(0), new ZiXun(0), new BaoAnDeJingGun(0),
        new ShouHuZheZhiDun(0), new YaoDao(0), new MoDaoShi(0), new ZuiQuanMiJi(0), new LangYaBang(0), new JuRenShaShou(0),
        new ShePi(0), new DuYa(0), new ShuangRenJian(0), new ShengGuangZhiJian(0), new ShengGuangHuFu(0),
        new ShengGuangKaiJia(0), new SangZhong(0), new BingShuangZhiXin(0), new BuSiHuFu(0), new BaoBaoBaShi(0),
        new SheZhang(0), new JinSeMiSa(0), new LunHuiMiaoBiao(0), new ChunGeJia(0));

    public Equipment[] EquipmentList { get { return equipmentList; } }

    void Awake()
    {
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

    private static Equipment[] ById(params Equipment[] kinds)
    {
        Equipment[] list = new Equipment[kinds.Max(eq => eq.id) + 1];
        foreach (var eq in kinds)
        {
            list[eq.id] = eq;
        }
        return list;
    }

    /// <summary>
    /// Adds one owned copy of a kind picked at random.
    /// </summary>
    public Equipment ClaimAnEquipment()
    {
        Equipment[] kinds = equipmentList.Where(eq => eq != null).ToArray();
        Equipment claimed = kinds[Random.Range(0, kinds.Length)];
        claimed.ownCounts++;
        return claimed;
    }

    public void Select(int id)
    {
        equipmentList[id].counts++;
    }

    public void Deselect(int id)
    {
        equipmentList[id].counts--;
    }

    /// <summary>
    /// A new journey owns and chooses nothing.
    /// </summary>
    public void Reset()
    {
        foreach (var eq in equipmentList.Where(eq => eq != null))
        {
            eq.ownCounts = 0;
            eq.counts = 0;
        }
    }
}
