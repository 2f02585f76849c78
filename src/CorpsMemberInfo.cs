/*
 * Fills one member row from its CorpsPeopleData: nickname, contribution, level and a grade title.
 */
using UnityEngine;

public class CorpsMemberInfo : MonoBehaviour {
    [SerializeField]
    UISprite headIcon;
    [SerializeField]
    UILabel name;
    [SerializeField]
    UILabel devote;
    [SerializeField]
    UILabel level;
    [SerializeField]
    UILabel grade;
    [HideInInspector]
    public CorpsPeopleData data;

    /// <summary>
    /// data must be assigned before this runs, as CorpsYesPanel does right after cloning the row.
    /// </summary>
    public void RefreshUI() {
        name.text = data.nickname;
        devote.text = data.devote.ToString();
        level.text = data.level.ToString();
        grade.text = GetString(data.grade);
    }

    /// <summary>
    /// Grades 0 and 1 map to the two titles; any other grade leaves the label empty.
    /// </summary>
    string GetString(int grade) {
        string str;
        switch (grade) {
            case 0:
                str = "军团长";
                break;
            case 1:
                str = "骑士长";
                break;
            default:
                str = string.Empty;
                break;
        }
        return str;
    }
}
