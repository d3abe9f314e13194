/*
 * Keeps a player's name, integer team link and running totals for runs, overs played and bowled,
 * runs conceded, wickets and matches, all as plain settable values that nothing here updates.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class Player
    {
        public Player()
        {
        }

        public virtual Int32 Id { get; set; }
        public virtual String Name { get; set; }
        public virtual Int32 TeamId { get; set; }
        public virtual Int32 TotalRunsScored { get; set; }
        public virtual Int32 TotalOversPlayed { get; set; }
        public virtual Double TotalOversBowled { get; set; }
        public virtual Int32 TotalRunsConceeded { get; set; }
        public virtual Int32 TotalWicketsTaken { get; set; }
        public virtual Int32 TotalMatchPlayed { get; set; }
    }
}
