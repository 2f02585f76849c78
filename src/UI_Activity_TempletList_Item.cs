/*
 * Redraws like the base entry. Then, for task or achievement types, it treats the entry's total as
 * that record's id and puts the record's name into the title template.
 */
using UnityEngine;
public class UI_Activity_TempletList_Item : UI_Activity_TempletList_Node {

	[HideInInspector]
	public EActType type;

	public override void UpdateUI ()
	{
		base.UpdateUI ();
		TaskMainDataClass task;
		AchievementBaseClass achi;
		switch(type)
		{
			case EActType.EActivity_task:
				int taskid = _data.getTotal();
				task = new TaskMainDataClass(taskid.ToString());
				labtitle.text = string.Format(_temp,task.Name);
				break;
			case EActType.EActivity_achievement:
				achi = new AchievementBaseClass(_data.getTotal().ToString());
				labtitle.text = string.Format(_temp,achi.TaskName);
				break;
		}
	}
}
