/*
 * Plain data holder for the player's own corps; its member and log entries are lists of
 * proto_file.game.dragon message types.
 */
using System.Collections.Generic;
using proto_file.game.dragon;

public class CorpsMyNetInfo
{
	public string corps_id;
	public string corps_name;
	public string corps_icon;
	public int now_people;
	public int max_people;
	public int corps_level;
	public int corps_exp;
	public int open_type;
	public int limit_level;
	public string caption;
    public List<proto_file.game.dragon.CorpsPeopleInfo> people;
    public List<proto_file.game.dragon.CorpsLogInfo> log;
}
