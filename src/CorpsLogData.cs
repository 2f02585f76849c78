/*
 * Plain data holder for one corps log entry, with no behavior.
 */
using UnityEngine;
using proto_file.game.dragon;

public class CorpsLogData
{
    public int int_time;
    public int str_text;
}
