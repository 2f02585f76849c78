using GameServer;
using Xunit;

// the stamina cap the main label shows (RoleUpgradeDataList max_physical) is reached by recovery
[Collection("game")]
public class StaminaCapTests : GameTest
{
    static Player Me { get { return Handlers.PlayerOf(AttributeData.GetIns.id); } }

    // the last point below the role level's cap recovers (12901, then 61) and the label reads the cap over the cap
    [Fact]
    public void StaminaRecoversToTheCapTheLabelShows()
    {
        Assert.True(PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10));
        int had = Me.Coins[3], cap = AttributeData.GetIns.useRoleData.iUse_PhysicalMax;
        try
        {
            Me.Coins[3] = cap - 1;
            Me.EnergyFrom = Handlers.Clock().ToUnixTimeSeconds() - int.Parse(BaseConfig.GetIns.vitality_recover) + 2; // the point is due in two seconds
            GameLogic.RefreshAllTime();
            CMainWorld main = (CMainWorld)PlayerHost.Live("CMainWorld");
            Assert.True(PlayerHost.RunUntil(() => Me.Coins[3] == cap && main.laber_Physical.text == "[ffffff]" + cap + "/" + cap, 60), main.laber_Physical.text);
            Assert.Equal(cap, AttributeData.GetIns.useRoleData.iUse_Physical);
        }
        finally
        {
            Me.Coins[3] = had;
            GameLogic.GetAllMoney();
            PlayerHost.RunUntil(() => MessageManager.instance.requestDict.Count == 0, 10);
        }
    }
}
