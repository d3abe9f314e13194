/*
 * Records one match as flat values: both sides' runs, wickets and overs, toss and first-innings
 * side, date, cancellation, super over and officials, with every related party stored as an Int32
 * rather than an object reference.
 */
using System;
namespace TELSALIA.Cricket.Entities
{
    public class Match
    {
        public Match()
        {
        }

        /// <summary>
        /// Every property is virtual, so a subclass can override any of them.
        /// </summary>
        public virtual Int32 Id { get; set; }
        public virtual Int32 SequenceNumber { get; set; }
        public virtual Int32 TeamA { get; set; }
        public virtual Int32 TeamB { get; set; }
        public virtual Int32 Winner { get; set; }
        public virtual Int32 TeamARunsScored { get; set; }
        /// <summary>
        /// Overs played is a Double, so a part-finished over can be held, while overs bowled on the
        /// next line is a whole Int32 count.
        /// </summary>
        public virtual Double TeamAOversPlayed { get; set; }
        public virtual Int32 TeamAOversBowled { get; set; }
        public virtual Int32 TeamANoOfWickets { get; set; }
        public virtual Int32 TeamBRunsScored { get; set; }
        public virtual Double TeamBOversPlayed { get; set; }
        public virtual Int32 TeamBOversBowled { get; set; }
        public virtual Int32 TeamBNoOfWickets { get; set; }
        public virtual Int32 TossWonBy { get; set; }
        public virtual Int32 FirstInningsPlayedBy { get; set; }
        public virtual DateTime Date { get; set; }
        public virtual Boolean IsCancelled { get; set; }
        public virtual Int32 SuperOver { get; set; }
        public virtual Int32 ManOfTheMatch { get; set; }
        public virtual Int32 UmpireA { get; set; }
        public virtual Int32 UmpireB { get; set; }
        public virtual Int32 ThirdUmpire { get; set; }
    }
}
