/*
 * Simple data holder for one player's scorecard line.
 */
namespace TELSALIA.Cricket.Web.mapclass
{
    public class Scorecard
    {
        public int Id { get; set; }
        public int PlayerId { get; set; }
        public string Name { get; set; }
        public string RunsScored { get; set; }
    }
}
