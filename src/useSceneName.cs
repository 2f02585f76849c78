/// <summary>
/// Scene names; ToString() of a member is the name passed to Application.LoadLevel. LoadToMain
/// is not first, so a SceneName never set does not read as the loading scene.
/// </summary>
public enum useSceneName
{
    Maininterface,
    CreateRoleScene,
    LoadToMain,
    LoadingScene_Battle,
}
