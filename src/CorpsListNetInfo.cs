/// <summary>
/// Plain data holder for one corps entry in a list, with no behavior.
/// </summary>
public class CorpsListNetInfo
{
	public string corps_id;
	public string corps_name;
	public string corps_icon;
	public int max_people;
	public int now_people;
	public int limit_level;
	public string caption;
	public bool is_apply;
}
