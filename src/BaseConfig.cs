/*
 * Lazily built singleton holding global tuning values as raw strings. The first read of GetIns
 * creates the instance and runs InitData, which copies each value out of GameData.baseConfig by
 * key into a property with a private setter. Later reads return the same object and never reload.
 * Nothing here converts the strings, so each value stays text. GameData.baseConfig must already
 * hold every key before that first read, because what is read then stays fixed for the rest of the
 * run.
 */
using UnityEngine;
public class BaseConfig
{
	static BaseConfig instance;
	/// <summary>
	/// Every read after the first returns the same object, so later changes to GameData.baseConfig
	/// are not seen unless InitData is called again.
	/// </summary>
	public static BaseConfig GetIns{
		get{
            if (instance == null)
            {
                // instance is stored before InitData runs, so if InitData throws partway, the
                // partly filled object stays cached and later reads skip the null check and return
                // it.
                instance = new BaseConfig();
                instance.InitData();
            }

		return  instance;
		}
	}

/// <summary>
/// Each property is a string with a private setter, so only InitData writes it; values keep the
/// table text exactly, with no trimming or splitting, and any numeric use needs parsing by the
/// caller.
/// </summary>
public string role_max_level {
		get;
		private set;
	}

	public string dragon_max_level {
		get;
		private set;
	}

    public string star_max_level
    {
        get;
        private set;
    }

	public string dragon_max_quality {
		get;
		private set;
	}

	public string equip_max_level {
		get;
		private set;
	}

	public string vitality_max {
		get;
		private set;
	}

	public string vitality_recover {
		get;
		private set;
	}

	public string send_vitality_num {
		get;
		private set;
	}

	public string buy_vitality_price {
		get;
		private set;
	}

	public string buy_vitality_num {
		get;
		private set;
	}

	public string smelt_cost {
		get;
		private set;
	}

	public string fight_suppress {
		get;
		private set;
	}
	
	public string fight_pinned {
		get;
		private set;
	}

	public string fight_same {
		get;
		private set;
	}

	/// <summary>
	/// The hit_, crit_ and crit_hurt_ groups each come as five keys with the suffixes rate, count,
	/// fix, min and max; this class keeps them independent and applies no formula to them.
	/// </summary>
	public string hurt_min {
		get;
		private set;
	}

	public string drift_min {
		get;
		private set;
	}

	public string drift_max {
		get;
		private set;
	}

	public string hit_rate {
		get;
		private set;
	}

	public string hit_count {
		get;
		private set;
	}

	public string hit_fix {
		get;
		private set;
	}

	public string hit_min {
		get;
		private set;
	}

	public string hit_max {
		get;
		private set;
	}

	public string crit_rate {
		get;
		private set;
	}

	public string crit_count {
		get;
		private set;
	}

	public string crit_fix {
		get;
		private set;
	}

	public string crit_min {
		get;
		private set;
	}

	public string crit_max {
		get;
		private set;
	}

	public string crit_hurt_rate {
		get;
		private set;
	}

	public string crit_hurt_count {
		get;
		private set;
	}

	public string crit_hurt_fix {
		get;
		private set;
	}

	public string crit_hurt_min {
		get;
		private set;
	}

	public string crit_hurt_max {
		get;
		private set;
	}



	public string melt_discount_gold {
		get;
		private set;
	}

	public string daily_task_free_times {
		get;
		private set;
	}

	public string daily_task_cost_diamond {
		get;
		private set;
	}

	public string chapter_open_max {
		get;
		private set;
	}

	public string ten_luck_draw_cost {
		get;
		private set;
	}

	public string ten_luck_draw_get {
		get;
		private set;
	}

	public string everyday_shop_refresh_time {
		get;
		private set;
	}

	public string shop_refresh_cost {
		get;
		private set;
	}

	/// <summary>
	/// The six element_N_restraint properties each read their own key and there is no access by
	/// element number here, so a seventh element needs both a new property and a new line in
	/// InitData.
	/// </summary>
	public string element_1_restraint {
		get;
		private set;
	}

	public string element_2_restraint {
		get;
		private set;
	}

	public string element_3_restraint {
		get;
		private set;
	}

	public string element_4_restraint {
		get;
		private set;
	}

	public string element_5_restraint {
		get;
		private set;
	}

	public string element_6_restraint {
		get;
		private set;
	}

	public string element_icon {
		get;
		private set;
	}

	public string extra_dragon_ratio {
		get;
		private set;
	}


    public string qq_insider_chest
    {
        get;
        private set;
    }

    public string qq_super_insider_chest
    {
        get;
        private set;
    }

    public string qq_insider_open_chest
    {
        get;
        private set;
    }

    public string qq_super_insider_open_chest
    {
        get;
        private set;
    }

    public string qip_free_lives
    {
        get;
        private set;
    }

    public string dragon_food
    {
        get;
        private set;
    }

    public string dragon_toys
    {
        get;
        private set;
    }

    /// <summary>
    /// The pet_compose digit suffixes appear in both the property name and its key string; since
    /// keys are literals in InitData, renaming one side does not rename the other.
    /// </summary>
    public string pet_compose_111
    {
        get;
        private set;
    }
    public string pet_compose_222
    {
        get;
        private set;
    }

    public string pet_compose_333
    {
        get;
        private set;
    }

    public string pet_compose_444
    {
        get;
        private set;
    }

	public string pet_exp_keep
	{
		get;
		private set;
	}
	
	public string pet_exp_level
	{
		get;
		private set;
	}

	public string pet_food
	{
		get;
		private set;
	}

    public string sign_award_special
	{
		get;
		private set;
    }
    public string endless_consume
    {
        get;
        private set;
    }

    public string onebuy_items
    {
        get;
        private set;
    }

    public string onebuy_productId
    {
        get;
        private set;
    }

    public string expedition_refresh_cost
    {
        get;
        private set;
    }

	/// <summary>
	/// Each line copies one key into the property of the same name; keys are literal strings, so a
	/// column renamed in the table must be renamed here too. InitData is public, and calling it
	/// again rereads every value.
	/// </summary>
	public void InitData(){
		role_max_level=GameData.baseConfig["role_max_level"];
		dragon_max_level=GameData.baseConfig["dragon_max_level"];
        star_max_level = GameData.baseConfig["star_max_level"];
		dragon_max_quality=GameData.baseConfig["dragon_max_quality"];
		equip_max_level=GameData.baseConfig["equip_max_level"];
		vitality_max=GameData.baseConfig["vitality_max"];
		vitality_recover=GameData.baseConfig["vitality_recover"];
		send_vitality_num=GameData.baseConfig["send_vitality_num"];
		buy_vitality_price=GameData.baseConfig["buy_vitality_price"];
		buy_vitality_num=GameData.baseConfig["buy_vitality_num"];
		smelt_cost=GameData.baseConfig["smelt_cost"];
		fight_suppress=GameData.baseConfig["fight_suppress"];
		fight_pinned=GameData.baseConfig["fight_pinned"];
		fight_same=GameData.baseConfig["fight_same"];
		hurt_min=GameData.baseConfig["hurt_min"];
		drift_min=GameData.baseConfig["drift_min"];
		drift_max=GameData.baseConfig["drift_max"];
		hit_rate=GameData.baseConfig["hit_rate"];
		hit_count=GameData.baseConfig["hit_count"];
		hit_fix=GameData.baseConfig["hit_fix"];
		hit_min=GameData.baseConfig["hit_min"];
		hit_max=GameData.baseConfig["hit_max"];
		crit_rate=GameData.baseConfig["crit_rate"];
		crit_count=GameData.baseConfig["crit_count"];
		crit_fix=GameData.baseConfig["crit_fix"];
		crit_min=GameData.baseConfig["crit_min"];
		crit_max=GameData.baseConfig["crit_max"];
		crit_hurt_rate=GameData.baseConfig["crit_hurt_rate"];
		crit_hurt_count=GameData.baseConfig["crit_hurt_count"];
		crit_hurt_fix=GameData.baseConfig["crit_hurt_fix"];
		crit_hurt_min=GameData.baseConfig["crit_hurt_min"];
		crit_hurt_max=GameData.baseConfig["crit_hurt_max"];
		melt_discount_gold=GameData.baseConfig["melt_discount_gold"];
		daily_task_free_times=GameData.baseConfig["daily_task_free_times"];
		daily_task_cost_diamond=GameData.baseConfig["daily_task_cost_diamond"];
		chapter_open_max=GameData.baseConfig["chapter_open_max"];
		ten_luck_draw_cost=GameData.baseConfig["ten_luck_draw_cost"];
		ten_luck_draw_get=GameData.baseConfig["ten_luck_draw_get"];
		everyday_shop_refresh_time=GameData.baseConfig["everyday_shop_refresh_time"];
		shop_refresh_cost=GameData.baseConfig["shop_refresh_cost"];
		element_1_restraint=GameData.baseConfig["element_1_restraint"];
		element_2_restraint=GameData.baseConfig["element_2_restraint"];
		element_3_restraint=GameData.baseConfig["element_3_restraint"];
		element_4_restraint=GameData.baseConfig["element_4_restraint"];
		element_5_restraint=GameData.baseConfig["element_5_restraint"];
		element_6_restraint=GameData.baseConfig["element_6_restraint"];
		element_icon=GameData.baseConfig["element_icon"];
		extra_dragon_ratio=GameData.baseConfig["extra_dragon_ratio"];
        qq_insider_chest = GameData.baseConfig["qq_insider_chest"];
        qq_super_insider_chest = GameData.baseConfig["qq_super_insider_chest"];
        qq_insider_open_chest = GameData.baseConfig["qq_insider_open_chest"];
        qq_super_insider_open_chest = GameData.baseConfig["qq_super_insider_open_chest"];
        qip_free_lives = GameData.baseConfig["qip_free_lives"];
        // endless_consume is read before dragon_food and dragon_toys, unlike the declaration
        // order; this has no effect because no assignment depends on another.
        endless_consume = GameData.baseConfig["endless_consume"];
        dragon_food = GameData.baseConfig["dragon_food"];
        dragon_toys = GameData.baseConfig["dragon_toys"];
		pet_compose_111 = GameData.baseConfig ["pet_compose_111"];
		pet_compose_222 = GameData.baseConfig ["pet_compose_222"];
		pet_compose_333 = GameData.baseConfig ["pet_compose_333"];
		pet_compose_444 = GameData.baseConfig ["pet_compose_444"];
		pet_exp_keep = GameData.baseConfig ["pet_exp_keep"];
		pet_exp_level = GameData.baseConfig ["pet_exp_level"];
		pet_food = GameData.baseConfig ["pet_food"];
        sign_award_special = GameData.baseConfig["sign_award_special"];

        // These two are the only properties whose key differs from their name: onebuy_items reads
        // "buy_one_yuan" and onebuy_productId reads "pay_id_one_yuan".
        onebuy_items = GameData.baseConfig["buy_one_yuan"];
        onebuy_productId = GameData.baseConfig["pay_id_one_yuan"];

        expedition_refresh_cost = GameData.baseConfig["expedition_refresh_cost"];
    }
	/// <summary>
	/// The public constructor sets nothing, so an instance made with new has every property null
	/// until InitData is called, unlike the one returned by GetIns.
	/// </summary>
	public BaseConfig()
	{
	}
}
