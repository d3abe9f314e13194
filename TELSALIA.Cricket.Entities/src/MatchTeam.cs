/*
 * Holds one team's result and figures for a single match, keyed by integer TeamId and MatchId,
 * covering runs and overs both batting and bowling, plus wickets, extras and a win flag.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class MatchTeam
    {
        public MatchTeam()
        {
        }

        public virtual Int32 Id { get; set; }

        public virtual Int32 TeamId { get; set; }
        public virtual Int32 MatchId { get; set; }

        public virtual Boolean HasWon { get; set; }

        public virtual Int32 RunsScored { get; set; }

        public virtual Double OversPlayed { get; set; }

        public virtual Int32 RunsConceeded { get; set; }

        public virtual Double OversBowled { get; set; }

        public virtual Int32 Wickets { get; set; }

        public virtual Int32 Extras { get; set; }
    }
}
