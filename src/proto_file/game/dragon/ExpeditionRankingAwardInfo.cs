using System.Collections.Generic;

namespace proto_file.game.dragon
{
    /// <summary>
    /// One row of the expedition ranking award table (id, type, ranking, award); read from the
    /// client data, not sent over the network.
    /// </summary>
    public class ExpeditionRankingAwardInfo
    {
        public int m_Id;
        public int m_type;
        public int m_ranking;
        public List<costClass> m_award;
    }
}
