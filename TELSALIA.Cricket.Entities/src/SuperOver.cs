/*
 * Records a super over for one match, holding each side's runs and wickets and the bowler each
 * side used, all as integers tied to the match by MatchId.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class SuperOver
    {
        public virtual Int32 Id { get; set; }
        public virtual Int32 MatchId { get; set; }
        public virtual Int32 TeamARunsScored { get; set; }
        public virtual Int32 TeamAWickets { get; set; }
        public virtual Int32 TeamBRunsScored { get; set; }
        public virtual Int32 TeamBWickets { get; set; }
        public virtual Int32 TeamABowler { get; set; }
        public virtual Int32 TeamBBowler { get; set; }
    }
}
