/*
 * Shows a random entry from the semicolon-separated "loading_info" config, looked up as a text id,
 * or a fixed fallback when the key is absent.
 */
using UnityEngine;

public class UI_SpokePerson_Word : MonoBehaviour
{
    [SerializeField]
    UILabel lab;

    void Start()
    {
        if (GameData.baseConfig.ContainsKey("loading_info"))
        {
            string[] labWords = GameData.baseConfig["loading_info"].Split(';');
            // The integer Random.Range excludes its maximum, so the index is always within the
            // split array.
            int random = UnityEngine.Random.Range(0, labWords.Length);
            lab.text = TextInfo.GetIns.GetText(labWords[random]);
        }
        else
        {
            lab.text = "Please Wait...";
        }
    }
}
