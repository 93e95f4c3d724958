/*
 * Stone turns one stone record into live components on its GameObject. Init looks up the stone and
 * its skill, then adds one Condition subclass chosen by the skill's condition id and up to three
 * Effect subclasses chosen by effect1 to effect3. Each component takes its parameter from the
 * stone row. The Condition later calls DoEffect, which rolls the stone's chance plus any bonus for
 * its skill and, on success, applies the present effects in order.
 */
using UnityEngine;
using EasyExcelGenerated;

/// <summary>
/// 主角的 投射物  将  敌人击中后，释放出 更多的  投射物
/// 
/// </summary>
public class Stone : MonoBehaviour
{
    /// <summary>
    /// DoEffect reads param_rate and SkillId from this row.
    /// </summary>
    private EasyExcelGenerated.Stone stoneData;
    private EasyExcelGenerated.Skill skillData;

    /// <summary>
    /// These components are created in Init, and an effect slot stays null when the skill has no
    /// effect there.
    /// </summary>
    private Condition condition;
    private Effect effect1;
    private Effect effect2;
    private Effect effect3;

    /// <summary>
    /// Each call adds another full set of components, so Init belongs once per Stone.
    /// </summary>
    public void Init(int stoneStaticId)
    {
        //得到石头静态数据，
        //得到技能静态数据

        stoneData = StaticDataHelper.me.GetStoreData(stoneStaticId);
        // The stone's SkillId selects the skill row. The skill row's ids pick the component types,
        // while the stone row supplies their numbers.
        skillData = StaticDataHelper.me.GetSkillInfo(stoneData.SkillId);
        ///condition需要绑定   玩家属性    ，effect也需要绑定   玩家属性
        condition = GetCondition(skillData.condition, stoneData.param_condition);

        //需要赋值子弹数值
        effect1 = GetEffect(skillData.effect1, stoneData.param_effect1);
        effect2 = GetEffect(skillData.effect2, stoneData.param_effect2);
        effect3 = GetEffect(skillData.effect3, stoneData.param_effect3);
    }

    public Condition GetCondition(int id, float number)
    {
        Condition condition = null;
        // Only ids 1 to 6 map to a condition. Any other id leaves condition null and the next line
        // throws, so every skill needs a condition id in that range.
        switch (id)
        {
            case 1:
                condition = gameObject.AddComponent<Condition1>();
                break;
            case 2:
                condition = gameObject.AddComponent<Condition2>();
                break;
            case 3:
                condition = gameObject.AddComponent<Condition3>();
                break;
            case 4:
                condition = gameObject.AddComponent<Condition4>();
                break;
            case 5:
                condition = gameObject.AddComponent<Condition5>();
                break;
            case 6:
                condition = gameObject.AddComponent<Condition6>();
                break;
        }
        // These are set right after AddComponent and before Start runs, so subscriptions made in
        // Start see them. Condition3 subscribes earlier, in Awake.
        condition.stone = this;
        condition.Number = number;

        return condition;

    }

    public Effect GetEffect(int id, float number)
    {
        // An id below 1 marks an empty slot and adds nothing. Ids 1 to 23 are mapped, and any
        // higher id leaves e null, so the assignment after the switch throws.
        if (id < 1) return null;

        Effect e = null;
        switch (id)
        {
            case 1:
                e = gameObject.AddComponent<Effect1>();
                break;
            case 2:
                e = gameObject.AddComponent<Effect2>();
                break;
            case 3:
                e = gameObject.AddComponent<Effect3>();
                break;
            case 4:
                e = gameObject.AddComponent<Effect4>();
                break;
            case 5:
                e = gameObject.AddComponent<Effect5>();
                break;
            case 6:
                e = gameObject.AddComponent<Effect6>();
                break;
            case 7:
                e = gameObject.AddComponent<Effect7>();
                break;
            case 8:
                e = gameObject.AddComponent<Effect8>();
                break;
            case 9:
                e = gameObject.AddComponent<Effect9>();
                break;
            case 10:
                e = gameObject.AddComponent<Effect10>();
                break;
            case 11:
                e = gameObject.AddComponent<Effect11>();
                break;
            case 12:
                e = gameObject.AddComponent<Effect12>();
                break;
            case 13:
                e = gameObject.AddComponent<Effect13>();
                break;
            case 14:
                e = gameObject.AddComponent<Effect14>();
                break;
            case 15:
                e = gameObject.AddComponent<Effect15>();
                break;
            case 16:
                e = gameObject.AddComponent<Effect16>();
                break;
            case 17:
                e = gameObject.AddComponent<Effect17>();
                break;
            case 18:
                e = gameObject.AddComponent<Effect18>();
                break;
            case 19:
                e = gameObject.AddComponent<Effect19>();
                break;
            case 20:
                e = gameObject.AddComponent<Effect20>();
                break;
            case 21:
                e = gameObject.AddComponent<Effect21>();
                break;
            case 22:
                e = gameObject.AddComponent<Effect22>();
                break;
            case 23:
                e = gameObject.AddComponent<Effect23>();
                break;



        }
        e.stone = this;
        // Number is set before Start runs, which is why Effect1's tip path and Effect23's setup
        // can read it.
        e.Number = number;

        return e;

    }

    public void DoEffect()
    {
        // The chance is param_rate plus the Datapool bonus for this SkillId, as raised by
        // Effect13, and it is passed to GUtil.RandomBool. One roll decides all three effects
        // together.
        if (GUtil.RandomBool(stoneData.param_rate + Datapool.me.GetSkillRateInc(stoneData.SkillId)))
        {
            if (effect1 != null)
                effect1.DoEffect();
            if (effect2 != null)
                effect2.DoEffect();
            if (effect3 != null)
                effect3.DoEffect();


        }

    }




}
