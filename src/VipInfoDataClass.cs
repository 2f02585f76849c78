/*
 * Answers, for one fixed VIP level, which higher VIP level first improves a given perk. Each
 * public method repeats the same scan over the shared AttributeData.GetIns VIP table, starting at
 * this level's row and comparing one column. Each returns true and that level through the out
 * parameter, or false with 0 when no later row has a larger value.
 */
using UnityEngine;

public class VipInfoDataClass
{

    /// <summary>
    /// The level set at construction, which is both the baseline row and where every scan starts.
    /// </summary>
    private int id;


    public VipInfoDataClass(int vipLevel)
    {
        id = vipLevel;
    }

    //买次数
    public bool Buy_time_times(out int iVipLevel)
    {
        // Checking level id itself never matches, because a value never exceeds itself. Example:
        // with id 2 and buy_time_times 3, 3, 5 at levels 2, 3, 4, the scan returns true with
        // iVipLevel 4.
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            if (AttributeData.GetIns.GetVipDic(i).buy_time_times > AttributeData.GetIns.GetVipDic(id).buy_time_times)
            {
                iVipLevel = i;
                return true;
            }
        }
        // This is also reached when id is already the last level in the table.
        iVipLevel = 0;
        return false;
    }

    //复活
    public bool Revive_times(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            // Only a strictly larger count qualifies, so a higher level with an equal count is
            // skipped.
            if (AttributeData.GetIns.GetVipDic(i).revive_times > AttributeData.GetIns.GetVipDic(id).revive_times)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //神秘商店
    public bool Mall_mystery_refresh(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            if (AttributeData.GetIns.GetVipDic(i).mall_mystery_refresh > AttributeData.GetIns.GetVipDic(id).mall_mystery_refresh)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //副本挑战次数
    public bool Stage_refresh(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            if (AttributeData.GetIns.GetVipDic(i).stage_refresh > AttributeData.GetIns.GetVipDic(id).stage_refresh)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //再次签到
    public bool Is_sign_again(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            // The column is compared numerically, so a value going from 0 to 1 counts as the level
            // that unlocks signing again.
            if (AttributeData.GetIns.GetVipDic(i).is_sign_again > AttributeData.GetIns.GetVipDic(id).is_sign_again)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //一键扫荡副本
    public bool Is_sweep_repeat(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            if (AttributeData.GetIns.GetVipDic(i).is_sweep_repeat > AttributeData.GetIns.GetVipDic(id).is_sweep_repeat)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //战场挑战
    public bool Expedition_refresh(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            if (AttributeData.GetIns.GetVipDic(i).expedition_refresh > AttributeData.GetIns.GetVipDic(id).expedition_refresh)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //招财猫
    public bool Fortune_catTimes(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            // This method uses the fortune_cat column even though its name ends in Times.
            if (AttributeData.GetIns.GetVipDic(i).fortune_cat > AttributeData.GetIns.GetVipDic(id).fortune_cat)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }

    //基金
    public bool Is_Fund(out int iVipLevel)
    {
        for (int i = id; i <= AttributeData.GetIns.vipDic.Count - 1; i++)
        {
            // The scan stops at the first larger value, not at the largest one.
            if (AttributeData.GetIns.GetVipDic(i).is_fund > AttributeData.GetIns.GetVipDic(id).is_fund)
            {
                iVipLevel = i;
                return true;
            }
        }
        iVipLevel = 0;
        return false;
    }
}
