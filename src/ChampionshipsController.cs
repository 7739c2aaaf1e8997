using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One season of 16 teams: four groups of four play a round robin (rounds 0-2), the top two of
/// each group meet in the quarter finals (A1-B2, B1-A2 on the left, C1-D2, D1-C2 on the right),
/// then the semi finals and the Super Bowl. The user plays his matches; every other match of a
/// round is decided at random when the user's match of that round is recorded.
/// The season is saved as its group draw and the scores in the order played, and read back by
/// playing them again.
/// </summary>
public static class ChampionshipsController
{
	public const int GROUP_ROUND_COUNT = 3;
	public const int ROUND_COUNT = 6;
	public const int TEAM_COUNT = 16;

	public static int season;
	public static ChampionshipsSchedule schedule;
	public static ChampionshipsTeamData[] allTeamsData;
	public static ChampionshipsGroup[] groups;
	public static ChampionshipsPair[] knockout8in4Pairs;
	public static ChampionshipsPair[] knockout4in2Pairs;
	public static ChampionshipsPair superbowlPair;

	/// <summary>
	/// Group positions meeting in each group round: 0-1 and 2-3, then 0-2 and 1-3, then 0-3 and 1-2.
	/// </summary>
	static readonly int[][] ROUND_ROBIN = { new int[]{ 0, 1, 2, 3 }, new int[]{ 0, 2, 1, 3 }, new int[]{ 0, 3, 1, 2 } };

	static List<int> drawOrder;
	static List<int> playedScores;
	static int seasonEndDialogIndex;

	public static void startNewChampionships()
	{
		season++;
		List<int> order = new List<int>();
		for( int i = 0; i < TEAM_COUNT; i++ )
		{
			order.Insert( Random.Range( 0, order.Count + 1 ), i );
		}
		build( order );
		save();
	}

	public static bool isSesonOver()
	{
		return schedule.round >= ROUND_COUNT;
	}

	/// <summary>
	/// The opponent of the user's next match, or null when the user has no match left.
	/// </summary>
	public static ChampionshipsTeamData getCurrentUserOpponent()
	{
		ChampionshipsTeamData user = getUserTeam();
		MatchData match = user.getMatch( user.getCurrentMatchIndex() );
		if( match.isPlayed )
		{
			return null;
		}
		return allTeamsData[( int )match.opponent];
	}

	/// <summary>
	/// Records the user's result of this round (if he still plays), decides the round's other
	/// matches and moves on to the next round.
	/// </summary>
	public static void recordUserMatch( int userScore, int opponentScore )
	{
		seasonEndDialogIndex = -1;
		if( isSesonOver() )
		{
			return;
		}
		int round = schedule.round;
		ChampionshipsTeamData user = getUserTeam();
		bool isUserPlaying = getCurrentUserOpponent() != null;
		if( isUserPlaying )
		{
			playMatch( user, userScore, opponentScore );
		}
		for( int i = 0; i < TEAM_COUNT; i++ )
		{
			ChampionshipsTeamData team = allTeamsData[i];
			if( team.matches.Count > round && !team.getMatch( round ).isPlayed )
			{
				playRandomMatch( team, round );
			}
		}
		advanceRound();
		if( isUserPlaying )
		{
			if( round == GROUP_ROUND_COUNT - 1 && user.getGroupRank() > 2 )
			{
				seasonEndDialogIndex = 1;
			}
			else if( round >= GROUP_ROUND_COUNT && !user.getMatch( round ).isWin )
			{
				seasonEndDialogIndex = round - 1;
			}
			else if( round == ROUND_COUNT - 1 )
			{
				seasonEndDialogIndex = 0;
			}
		}
		save();
	}

	/// <summary>
	/// -1 while the user's season goes on; on the match that ended it: 0 champion, 1 out in the
	/// group, 2 quarter final, 3 semi final, 4 lost final.
	/// </summary>
	public static int getSeasonEndDialogIndex()
	{
		return seasonEndDialogIndex;
	}

	/// <summary>
	/// Rebuilds the season saved by save(): "season;draw;team,score,opponentScore,...".
	/// </summary>
	public static void read( string text )
	{
		string[] parts = text.Split( ';' );
		season = int.Parse( parts[0] );
		build( GameData.textToList( parts[1] ) );
		List<int> scores = GameData.textToList( parts[2] );
		for( int i = 0; i + 2 < scores.Count; i += 3 )
		{
			playMatch( allTeamsData[scores[i]], scores[i + 1], scores[i + 2] );
			if( isRoundOver() )
			{
				advanceRound();
			}
		}
	}

	static void save()
	{
		GameData.championships = season + ";" + GameData.listToText( drawOrder ) + ";" + GameData.listToText( playedScores );
		GameData.saveChampionships();
	}

	static ChampionshipsTeamData getUserTeam()
	{
		return allTeamsData[( int )UserCenter.getTeamName()];
	}

	/// <summary>
	/// Draws the groups in the given team order (four by four) with their group matches.
	/// </summary>
	static void build( List<int> order )
	{
		drawOrder = order;
		playedScores = new List<int>();
		seasonEndDialogIndex = -1;
		schedule = new ChampionshipsSchedule();
		allTeamsData = new ChampionshipsTeamData[TEAM_COUNT];
		groups = new ChampionshipsGroup[4];
		knockout8in4Pairs = new ChampionshipsPair[4];
		knockout4in2Pairs = new ChampionshipsPair[2];
		for( int i = 0; i < TEAM_COUNT; i++ )
		{
			allTeamsData[i] = new ChampionshipsTeamData();
			allTeamsData[i].name = ( TeamName )i;
		}
		for( int g = 0; g < groups.Length; g++ )
		{
			groups[g] = new ChampionshipsGroup();
			ChampionshipsTeamData[] teams = groups[g].teamsData;
			for( int j = 0; j < teams.Length; j++ )
			{
				teams[j] = allTeamsData[order[g * 4 + j]];
				teams[j].groupType = ( GroupType )g;
			}
			for( int r = 0; r < GROUP_ROUND_COUNT; r++ )
			{
				addMatch( teams[ROUND_ROBIN[r][0]], teams[ROUND_ROBIN[r][1]], HorizontalPositionType.LEFT, VerticalPositionType.Up );
				addMatch( teams[ROUND_ROBIN[r][2]], teams[ROUND_ROBIN[r][3]], HorizontalPositionType.LEFT, VerticalPositionType.Up );
			}
		}
		for( int i = 0; i < knockout8in4Pairs.Length; i++ )
		{
			knockout8in4Pairs[i] = new ChampionshipsPair();
		}
		for( int i = 0; i < knockout4in2Pairs.Length; i++ )
		{
			knockout4in2Pairs[i] = new ChampionshipsPair();
		}
		superbowlPair = new ChampionshipsPair();
	}

	static void addMatch( ChampionshipsTeamData team1, ChampionshipsTeamData team2, HorizontalPositionType horizontal, VerticalPositionType vertical )
	{
		team1.matches.Add( newMatch( team2.name, horizontal, vertical, PairPositionType.FIRST ) );
		team2.matches.Add( newMatch( team1.name, horizontal, vertical, PairPositionType.SECOND ) );
	}

	static MatchData newMatch( TeamName opponent, HorizontalPositionType horizontal, VerticalPositionType vertical, PairPositionType pairPosition )
	{
		MatchData match = new MatchData();
		match.opponent = opponent;
		match.horizontalType = horizontal;
		match.verticalType = vertical;
		match.pairPositionType = pairPosition;
		return match;
	}

	static void setPair( ChampionshipsPair pair, ChampionshipsTeamData team1, ChampionshipsTeamData team2, HorizontalPositionType horizontal, VerticalPositionType vertical )
	{
		pair.team1 = team1;
		pair.team2 = team2;
		addMatch( team1, team2, horizontal, vertical );
	}

	static ChampionshipsTeamData getWinner( ChampionshipsPair pair, int round )
	{
		if( pair.team1.getMatch( round ).isWin )
		{
			return pair.team1;
		}
		return pair.team2;
	}

	/// <summary>
	/// Random football scores; a knockout tie between two other teams goes to a field goal for one
	/// of them.
	/// </summary>
	static void playRandomMatch( ChampionshipsTeamData team, int round )
	{
		int score = Random.Range( 0, 5 ) * 7 + Random.Range( 0, 2 ) * 3;
		int opponentScore = Random.Range( 0, 5 ) * 7 + Random.Range( 0, 2 ) * 3;
		if( score == opponentScore && round >= GROUP_ROUND_COUNT )
		{
			if( Random.value < 0.5f )
			{
				score += 3;
			}
			else
			{
				opponentScore += 3;
			}
		}
		playMatch( team, score, opponentScore );
	}

	/// <summary>
	/// Records a match of the current round for both teams. A tie counts as a win for the user in
	/// knockout (Stadium.calculateMatchResult); in the group a tie gives each team one point.
	/// </summary>
	static void playMatch( ChampionshipsTeamData team, int score, int opponentScore )
	{
		int round = schedule.round;
		MatchData match = team.getMatch( round );
		ChampionshipsTeamData opponent = allTeamsData[( int )match.opponent];
		bool isKnockoutTie = score == opponentScore && round >= GROUP_ROUND_COUNT;
		bool isUserWinTie = isKnockoutTie && team == getUserTeam();
		setResult( team, match, score, opponentScore, score > opponentScore || isUserWinTie, round );
		setResult( opponent, opponent.getMatch( round ), opponentScore, score, opponentScore > score || ( isKnockoutTie && !isUserWinTie ), round );
		playedScores.Add( ( int )team.name );
		playedScores.Add( score );
		playedScores.Add( opponentScore );
	}

	static void setResult( ChampionshipsTeamData team, MatchData match, int score, int opponentScore, bool isWin, int round )
	{
		match.isPlayed = true;
		match.isWin = isWin;
		match.score = score;
		match.opponentScore = opponentScore;
		if( round < GROUP_ROUND_COUNT )
		{
			if( isWin )
			{
				team.points += 3;
			}
			else if( score == opponentScore )
			{
				team.points += 1;
			}
			team.scoreDifference += score - opponentScore;
		}
	}

	static bool isRoundOver()
	{
		for( int i = 0; i < TEAM_COUNT; i++ )
		{
			List<MatchData> matches = allTeamsData[i].matches;
			if( matches.Count > schedule.round && !matches[schedule.round].isPlayed )
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Ranks the groups after a group round and draws the next knockout round.
	/// </summary>
	static void advanceRound()
	{
		schedule.round++;
		if( schedule.round <= GROUP_ROUND_COUNT )
		{
			for( int g = 0; g < groups.Length; g++ )
			{
				sortGroup( groups[g].teamsData );
			}
		}
		if( schedule.round == GROUP_ROUND_COUNT )
		{
			for( int i = 0; i < knockout8in4Pairs.Length; i++ )
			{
				// Pair 0 is A1-B2, pair 1 B1-A2, pair 2 C1-D2, pair 3 D1-C2: i ^ 1 is the partner group.
				setPair( knockout8in4Pairs[i], groups[i].teamsData[0], groups[i ^ 1].teamsData[1],
					( HorizontalPositionType )( i / 2 ), ( VerticalPositionType )( i % 2 ) );
			}
		}
		else if( schedule.round == GROUP_ROUND_COUNT + 1 )
		{
			for( int i = 0; i < knockout4in2Pairs.Length; i++ )
			{
				setPair( knockout4in2Pairs[i], getWinner( knockout8in4Pairs[2 * i], GROUP_ROUND_COUNT ),
					getWinner( knockout8in4Pairs[2 * i + 1], GROUP_ROUND_COUNT ), ( HorizontalPositionType )i, VerticalPositionType.Up );
			}
		}
		else if( schedule.round == GROUP_ROUND_COUNT + 2 )
		{
			setPair( superbowlPair, getWinner( knockout4in2Pairs[0], GROUP_ROUND_COUNT + 1 ),
				getWinner( knockout4in2Pairs[1], GROUP_ROUND_COUNT + 1 ), HorizontalPositionType.LEFT, VerticalPositionType.Up );
		}
	}

	/// <summary>
	/// Insertion sort: by points, then score difference; equal teams keep their order.
	/// </summary>
	static void sortGroup( ChampionshipsTeamData[] teams )
	{
		for( int i = 1; i < teams.Length; i++ )
		{
			ChampionshipsTeamData team = teams[i];
			int j = i - 1;
			while( j >= 0 && ( team.points > teams[j].points ||
				( team.points == teams[j].points && team.scoreDifference > teams[j].scoreDifference ) ) )
			{
				teams[j + 1] = teams[j];
				j--;
			}
			teams[j + 1] = team;
		}
	}
}
