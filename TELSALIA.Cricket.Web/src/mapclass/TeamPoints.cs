/*
 * One team's row in a group points table, filled by the points-table page.
 */
namespace TELSALIA.Cricket.Web.mapclass
{
    public class TeamPoints
    {
        public int GroupId { get; set; }
        public string TeamName { get; set; }
       public int Points { get; set; }
       public double RunRate { get; set; }
       public int Matchplayed { get; set; }
       public int Won { get; set; }
       public int Lost { get; set; }
    }
}
