/*
 * Holds one player's batting and bowling figures for a single match, linked to both by the integer
 * PlayerId and MatchId.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class MatchPlayer
    {
        public MatchPlayer()
        {
        }

        public virtual Int32 Id { get; set; }
        public virtual Int32 PlayerId { get; set; }
        public virtual Int32 MatchId { get; set; }
        public virtual Int32 RunsScored { get; set; }
        public virtual Int32 RunsConceeded { get; set; }
        public virtual Int32 BallsPlayed { get; set; }
        /// <summary>
        /// OversBowled is a Double, so a partly bowled over fits, unlike the whole-number
        /// BallsPlayed above.
        /// </summary>
        public virtual Double OversBowled { get; set; }
        public virtual Int32 WicketsTaken { get; set; }
        public virtual Boolean NotOut { get; set; }
    }
}
