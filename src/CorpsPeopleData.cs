/*
 * Plain data holder for one corps member, with no behavior.
 */
using UnityEngine;
using proto_file.game.dragon;

public class CorpsPeopleData
{
    public long uid;
    public string nickname;
    public int level;
    public int devote;
    public int grade;
}
