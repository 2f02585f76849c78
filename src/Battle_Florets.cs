/*
 * Battle pickups that add to the shared safe log. The heal, attack and shield kinds each count an
 * appearance in Start and an eaten item in OnEat, while the rage kind counts nothing.
 */
using UnityEngine;

/// <summary>
/// Base pickup; its OnEat does nothing, and subclasses override it.
/// </summary>
public class Battle_Item : MonoBehaviour
{

    public virtual void OnEat()
    {

    }
}


public class Battle_Item_AddHp : Battle_Item
{
    void Start()
    {
        // Checks checker because items can start while no BattleDataChecker exists, and then they
        // count nothing.
        if (BattleDataChecker.checker != null)
        {
            BattleDataChecker.checker.safelog.AddHPItemAppearCount += 1;
        }
    }

    public override void OnEat()
    {
        if (BattleDataChecker.checker != null)
        {
            BattleDataChecker.checker.safelog.AddHPItemEatCount += 1;
        }
    }
}

public class Battle_Item_AtkIncrease : Battle_Item
{
    void Start()
    {
        if (BattleDataChecker.checker != null)
        {
            BattleDataChecker.checker.safelog.RoundAttackItemCount += 1;
        }
    }

    public override void OnEat()
    {
        if (BattleDataChecker.checker != null)
        {

            BattleDataChecker.checker.safelog.RoundEatAttackItemCount += 1;
        }
    }
}

public class Battle_Item_HuDun : Battle_Item
{
    void Start()
    {
        if (BattleDataChecker.checker != null)
        {
            BattleDataChecker.checker.safelog.RoundShieldCount += 1;
        }
    }

    public override void OnEat()
    {
        if (BattleDataChecker.checker != null)
        {

            BattleDataChecker.checker.safelog.RoundEatShieldCount += 1;
        }
    }
}

public class Battle_Item_Rage : Battle_Item
{
    public override void OnEat()
    {
    }
}
