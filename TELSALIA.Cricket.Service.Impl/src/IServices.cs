/*
 * Declares the cricket services, one per entity: Group, Team, Player, Match, MatchTeam and
 * MatchPlayer. Each has Add, which returns the new row's int id, plus Update, Delete by id,
 * GetById and a method that lists every row. Some services also have filters by team, group, date,
 * player or match. CricketServiceTests shows that GetById returns null for a missing id, that
 * Delete of an unknown id does nothing, and that a filter with no match returns an empty sequence.
 */
using System;
using System.Collections.Generic;
using TELSALIA.Cricket.Entities;

namespace TELSALIA.Cricket.Service
{
    public interface IGroupService
    {
        int Add(Group group);
        void Update(Group group);
        void Delete(int groupId);
        IEnumerable<Group> GetAll();
        Group GetById(int groupId);
    }

    public interface IMatchTeamService
    {
        int Add(MatchTeam matchTeam);
        void Update(MatchTeam matchTeam);
        void Delete(int matchTeamId);
        MatchTeam GetById(int matchTeamId);
        IEnumerable<MatchTeam> GetAll();
    }

    public interface IPlayerService
    {
        int Add(Player player);
        void Update(Player player);
        void Delete(int playerId);
        Player GetById(int playerId);
        IEnumerable<Player> GetByTeam(int teamId);
        IEnumerable<Player> GetAllPlayers();
    }

    public interface IMatchService
    {
        int Add(Match match);
        void Update(Match match);
        void Delete(int matchId);
        Match GetById(int matchId);
        /// <summary>
        /// CricketServiceTests finds a match by the same date and time it was added with, and finds
        /// nothing one year later.
        /// </summary>
        IEnumerable<Match> GetByDate(DateTime date);
        IEnumerable<Match> GetAllMatches();
    }

    public interface ITeamService
    {
        int Add(Team team);
        void Update(Team team);
        void Delete(int teamId);
        Team GetById(int teamId);
        IEnumerable<Team> GetByGroup(int groupId);
        IEnumerable<Team> GetAll();
    }

    public interface IMatchPlayerService
    {
        int Add(MatchPlayer matchPlayer);
        void Update(MatchPlayer matchPlayer);
        void Delete(int matchPlayerId);
        MatchPlayer GetById(int matchPlayerId);
        IEnumerable<MatchPlayer> GetByPlayer(int playerId);
        IEnumerable<MatchPlayer> GetByMatch(int matchId);
        IEnumerable<MatchPlayer> GetAllMatchPlayers();
    }
}
