/*
 * Implements the Player, Match, Team and MatchPlayer services on top of the NHibernate extension
 * methods, with one fresh session per call. Adds, updates, deletes and id lookups go straight to
 * those helpers. Filtered lookups build a criteria query in their own session and return a list
 * that is already loaded. Player and Team additions check for an existing name first and refuse
 * duplicates.
 */
using System;
using System.Collections.Generic;
using TELSALIA.Cricket.Entities;
using NHibernate.Criterion;
using NHibernate;
using TELSALIA.Cricket.Service.Impl.NHibernate;

namespace TELSALIA.Cricket.Service.Impl
{
    public class PlayerService : IPlayerService
    {
        public int Add(Player player)
        {
            // The name lookup runs in its own session before the insert, and a match blocks the
            // save. If two stored players already share the name, the lookup itself throws.
            if (player.Name.GetByName<Player>() == null)
            return (int) player.Add<Player>();

            // Reached only when a player with this name already exists. The name is passed as the
            // exception's identifier.
            throw new NonUniqueObjectException("Player already exist", player, player.Name);
        }

        public void Update(Player player)
        {
            player.Update<Player>();
        }

        public void Delete(int playerId)
        {
            // The player is loaded and deleted in separate sessions, so an unknown id makes this
            // call do nothing.
            var player = (Player)playerId.GetById<Player>();

            if (player != null)
            player.Delete<Player>();
        }

        public Player GetById(int playerId)
        {
            return (Player)playerId.GetById<Player>();
        }

        public IEnumerable<Player> GetByTeam(int teamId)
        {
            using (var session = NHibernateHelper<Player>.OpenSession())
            {
                // Filters on the mapped TeamId property. The list is fully read before the session
                // closes, so a team with no players gives an empty list rather than null.
                IList<Player> players = session.CreateCriteria(typeof(Player))
                 .Add(Restrictions.Eq("TeamId", teamId))
                 .List<Player>();
                return players;
            }
        }
        public IEnumerable<Player> GetAllPlayers()
        {
            return this.GetAll<Player>();
        }
    }
    
    public class MatchService : IMatchService
    {
        public int Add(Match match)
        {
            return (int)match.Add<Match>();
        }

        public void Update(Match match)
        {
            match.Update<Match>();
        }

        public void Delete(int matchId)
        {
            var match = (Match)matchId.GetById<Match>();

            if (match != null)
            match.Delete<Match>();
        }

        public Match GetById(int matchId)
        {
            // Returns null when no match has this id, and the cast passes that null through.
            return (Match)matchId.GetById<Match>();
        }

        /// <summary>
        /// Exact equality on "Date", so a match is found only when its stored value equals the
        /// argument to the stored precision, time of day included.
        /// </summary>
        public IEnumerable<Match> GetByDate(DateTime date)
        {
            using (var session = NHibernateHelper<Match>.OpenSession())
            {
                IList<Match> matches = session.CreateCriteria(typeof(Match))
                 .Add(Restrictions.Eq("Date", date))
                 .List<Match>();
                return matches;
            }
        }

        public IEnumerable<Match> GetAllMatches()
        {
            return this.GetAll<Match>();
        }
    }
    
    public class TeamService : ITeamService
    {
        public int Add(Team team)
        {
            // Applies the same duplicate-name guard as PlayerService.Add, using the Team's Name
            // property.
            if (team.Name.GetByName<Team>() == null)
            return (int)team.Add<Team>();

            throw new NonUniqueObjectException("Team already exist", team, team.Name);
        }

        public void Update(Team team)
        {
            team.Update<Team>();
        }

        public void Delete(int teamId)
        {
            var team = (Team)teamId.GetById<Team>();

            if (team != null)
            team.Delete<Team>();
        }

        public Team GetById(int teamId)
        {
            return (Team)teamId.GetById<Team>();
        }

        public IEnumerable<Team> GetByGroup(int groupId)
        {
            using (var session = NHibernateHelper<Team>.OpenSession())
            {
                // Compares the mapped Group property with the given id. An id that no team matches
                // gives an empty list.
                IList<Team> teams = session.CreateCriteria(typeof(Team))
                 .Add(Restrictions.Eq("Group", groupId))
                 .List<Team>();
                return teams;
            }
        }
        public IEnumerable<Team> GetAll()
        {
            return this.GetAll<Team>();
        }
    }
    
    public class MatchPlayerService : IMatchPlayerService
    {
        public int Add(MatchPlayer matchPlayer)
        {
            return (int)matchPlayer.Add<MatchPlayer>();
        }

        public void Update(MatchPlayer matchPlayer)
        {
            matchPlayer.Update<MatchPlayer>();
        }

        public void Delete(int matchPlayerId)
        {
            var matchPlayer = (MatchPlayer)matchPlayerId.GetById<MatchPlayer>();

            if (matchPlayer != null)
            matchPlayer.Delete<MatchPlayer>();
        }

        public MatchPlayer GetById(int matchPlayerId)
        {
            return (MatchPlayer)matchPlayerId.GetById<MatchPlayer>();
        }

        public IEnumerable<MatchPlayer> GetByPlayer(int playerId)
        {
            using (var session = NHibernateHelper<MatchPlayer>.OpenSession())
            {
                // Loads every MatchPlayer row whose PlayerId equals playerId, in a single session.
                IList<MatchPlayer> matchPlayers = session.CreateCriteria(typeof(MatchPlayer))
                 .Add(Restrictions.Eq("PlayerId", playerId))
                 .List<MatchPlayer>();
                return matchPlayers;
            }
        }

        public IEnumerable<MatchPlayer> GetByMatch(int matchId)
        {
            using (var session = NHibernateHelper<MatchPlayer>.OpenSession())
            {
                // Uses the same query shape as GetByPlayer but filters on MatchId, returning the
                // rows recorded for one match.
                IList<MatchPlayer> matchPlayers = session.CreateCriteria(typeof(MatchPlayer))
                 .Add(Restrictions.Eq("MatchId", matchId))
                 .List<MatchPlayer>();
                return matchPlayers;
            }
        }
        public IEnumerable<MatchPlayer> GetAllMatchPlayers()
        {
            return this.GetAll<MatchPlayer>();
        }
    }
}
