/// <summary>
/// Modules that CPermanentUI.upGoToLayer checks. wuJin (0) and activeBattle (1) match the numbers
/// CMainWorld passes for the same modules.
/// </summary>
public enum GoToLayerID
{
    wuJin = 0,
    activeBattle = 1,
    bagpack = 2,
    squadron = 3,
    shopping = 4,
    dragonNest = 5,
    wheelDisk = 6,
    orderOfSlayer = 7,
}
