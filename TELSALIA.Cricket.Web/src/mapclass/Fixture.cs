/*
 * Flat text shape for one fixture row in the match grid.
 */
namespace TELSALIA.Cricket.Web.mapclass
{
    public class Fixture
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string MatchDate { get; set; }
        public string Winner { get; set; }
        public string WonBy { get; set; }
    }
}
