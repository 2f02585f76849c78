/// <summary>
/// Plain row holding an expedition station's id, buff id, target type and name id.
/// </summary>
public class ExpeditionStationTable
{
	public int id;
	public int buff_id;
	public string target_type;
	public int name_id;
}
