/*
 * Stores and loads MatchTeam entities through the shared NHibernate extension methods, and each
 * call uses its own short-lived session.
 */
using System.Collections.Generic;
using TELSALIA.Cricket.Entities;
using TELSALIA.Cricket.Service.Impl.NHibernate;

namespace TELSALIA.Cricket.Service.Impl
{
    public class MatchTeamService : IMatchTeamService    
    {
        public int Add(MatchTeam matchTeam)
        {
            return (int)matchTeam.Add<MatchTeam>();
        }

        public void Update(MatchTeam matchTeam)
        {
            // Update looks the row up by Id first and skips the write when no row exists. An
            // unsaved MatchTeam is therefore ignored and never sent to the database.
            var team = GetById(matchTeam.Id);
            if (team != null)
            matchTeam.Update<MatchTeam>();
        }

        public void Delete(int matchTeamId)
        {
            var matchTeam = (MatchTeam)matchTeamId.GetById<MatchTeam>();

            if (matchTeam != null)
            matchTeam.Delete<MatchTeam>();
        }

        public MatchTeam GetById(int matchTeamId)
        {
            return (MatchTeam)matchTeamId.GetById<MatchTeam>();
        }
        public IEnumerable<MatchTeam> GetAll()
        {
            return this.GetAll<MatchTeam>();
        }
    }
}
