/*
 * Drives a championship season both through the menus and directly through
 * ChampionshipsController, checking the chart, the opponent that Next leads to, group ranking,
 * knockout pairing and a season that is read back after GameData loads again. user() looks up the
 * player's team record, newSeason() resets the data, fixes the team and starts a season, and
 * playGroupStage records one score for every group round. Each test runs on Game's fresh statics
 * and its own prefs file, so a season built in one test is not seen by the next.
 */
using GameHost;
using UnityEngine;
using Xunit;

public class ChampionshipsTests : Game
{
	static ChampionshipsTeamData user()
	{
		// The TeamName value is used directly as the index into allTeamsData.
		return ChampionshipsController.allTeamsData[(int)UserCenter.getTeamName()];
	}

	static void newSeason()
	{
		GameData.init();
		// The team is set after GameData.init and before the season starts, so the season is built
		// around Team03.
		UserCenter.setTeamName( TeamName.Team03 );
		ChampionshipsController.startNewChampionships();
	}

	static void playGroupStage( int userScore, int opponentScore )
	{
		// One recorded match per group round, all with the same score, so after the loop the
		// user's group stage is complete.
		for( int i = 0 ; i < ChampionshipsController.GROUP_ROUND_COUNT ; i++ )
		{
			ChampionshipsController.recordUserMatch( userScore, opponentScore );
		}
	}

	[Fact]
	public void nextGoesToTheVersusScreenAgainstTheUsersOpponent()
	{
		startAtMainMenu();
		run( "click btChampionships\nwait 2\nclick btCD\nwait 1\nclick btSuperbowl\nwait 1\nclick btAB\nwait 1" );
		Assert.Equal( "UIChampionshipsCreator", screen() );
		Assert.True( GameData.hasStartChampionships );
		// The opponent is read before Next is pressed, so the versus screen can be checked against
		// the team set for the current round.
		TeamName opponent = ChampionshipsController.getCurrentUserOpponent().name;
		run( "click btNext\nwait 2" );
		Assert.Equal( "UITeamVS", screen() );
		Assert.Equal( GameMode.CHAMPIONSHIPS_GROUP, GameController.gameMode );
		Assert.Equal( opponent, GameController.userOpponetTeam );
		// A championship keeps its match length: the timer's buttons are hidden with it.
		Assert.Null( Host.findButton( "btAddTime" ) );
	}

	[Fact]
	public void theChartShowsTheResultOfEachPlayedMatch()
	{
		startAtMainMenu();
		run( "click btChampionships\nwait 2" );
		UIChampionships chart = MonoInstance<UIChampionships>.instance;
		ChampionshipsTeamData opponent = ChampionshipsController.getCurrentUserOpponent();
		// Chart slots run four to a group, so the slot is group times 4 plus rank minus 1: group 2
		// at rank 3 is slot 10. No match is played yet, so the result image is off.
		Assert.False( chart.groupTeams[ (int)user().getGroupType() * 4 + user().getGroupRank() - 1 ].imgResult.enabled );
		ChampionshipsController.recordUserMatch( 21, 0 );
		// Leaving and opening the chart again builds a new UIChampionships, which is why the
		// instance is read again below.
		run( "click btBack\nwait 2\nclick btChampionships\nwait 2" );
		chart = MonoInstance<UIChampionships>.instance;
		UIChampionshipsTeam userSlot = chart.groupTeams[ (int)user().getGroupType() * 4 + user().getGroupRank() - 1 ];
		UIChampionshipsTeam opponentSlot = chart.groupTeams[ (int)opponent.getGroupType() * 4 + opponent.getGroupRank() - 1 ];
		// A 21 to 0 result shows the win texture on the user's slot and the lose texture on the
		// opponent's.
		Assert.Same( chart.textureMatchResultList[ (int)MatchReulstType.Win ], userSlot.imgResult.texture );
		Assert.Same( chart.textureMatchResultList[ (int)MatchReulstType.Lose ], opponentSlot.imgResult.texture );
		Assert.True( opponentSlot.imgResult.enabled );
	}

	[Fact]
	public void onceTheUserIsOutNextPlaysAnotherTeam()
	{
		startAtMainMenu();
		run( "click btChampionships\nwait 2" );
		// Losing every group round 0 to 40 puts the user out of the championship.
		playGroupStage( 0, 40 );
		run( "click btBack\nwait 2\nclick btChampionships\nwait 2\nclick btNext\nwait 2" );
		Assert.Equal( "UITeamVS", screen() );
		// Once the user is out, Next still opens a versus screen, now for a match between two
		// other teams.
		Assert.NotEqual( UserCenter.getTeamName(), GameController.userOpponetTeam );
	}

	[Fact]
	public void aSeasonIsPlayedToItsEndAndSurvivesARestart()
	{
		newSeason();
		// The team is saved so that loading again finds it.
		GameData.saveUserTeam();
		ChampionshipsController.recordUserMatch( 21, 7 );
		TeamName opponent = ChampionshipsController.getCurrentUserOpponent().name;
		// Clearing isLoaded and calling init again plays the part of a restart; the opponent for
		// the next round must be the same afterwards.
		GameData.isLoaded = false;
		GameData.init();
		Assert.Equal( opponent, ChampionshipsController.getCurrentUserOpponent().name );
		// Rounds starts at 1 because one match was recorded before the restart, so the count
		// equals ROUND_COUNT only if every round took exactly one call.
		int rounds = 1;
		while( !ChampionshipsController.isSesonOver() )
		{
			ChampionshipsController.recordUserMatch( 21, 7 );
			rounds++;
		}
		Assert.Equal( ChampionshipsController.ROUND_COUNT, rounds );
		// Winning every round ends with dialog index 0, and with the season over there is no
		// opponent left.
		Assert.Equal( 0, ChampionshipsController.getSeasonEndDialogIndex() );
		Assert.Null( ChampionshipsController.getCurrentUserOpponent() );
	}

	[Fact]
	public void groupsRankByPointsThenScoreDifferenceAndTheLastIsOut()
	{
		newSeason();
		playGroupStage( 0, 40 );
		// Being knocked out in the group gives dialog index 1.
		Assert.Equal( 1, ChampionshipsController.getSeasonEndDialogIndex() );
		ChampionshipsTeamData[] teams = ChampionshipsController.groups[(int)user().getGroupType()].teamsData;
		// teamsData is kept in rank order, so the user, with no points, is last at index 3.
		Assert.Same( user(), teams[3] );
		for( int i = 0 ; i < 3 ; i++ )
		{
			Assert.Equal( i + 1, teams[i].getGroupRank() );
			// Each team is ahead of the next on points, or level on points with a score difference
			// that is not smaller.
			Assert.True( teams[i].points > teams[i + 1].points
				|| ( teams[i].points == teams[i + 1].points && teams[i].scoreDifference >= teams[i + 1].scoreDifference ) );
		}
		Assert.Null( ChampionshipsController.getCurrentUserOpponent() );
		// The user goes on pressing Next: the other rounds are still decided.
		for( int i = 0 ; i < 3 ; i++ )
		{
			// With no opponent for the user, each call still decides a round; three more reach the
			// end of the season and leave the dialog index at -1 meanwhile.
			ChampionshipsController.recordUserMatch( 7, 0 );
			Assert.Equal( -1, ChampionshipsController.getSeasonEndDialogIndex() );
		}
		Assert.True( ChampionshipsController.isSesonOver() );
	}

	[Fact]
	public void groupWinnersMeetTheOtherGroupsRunnersUpAndWinnersMeetAgain()
	{
		newSeason();
		playGroupStage( 21, 0 );
		for( int i = 0 ; i < 4 ; i++ )
		{
			ChampionshipsPair pair = ChampionshipsController.knockout8in4Pairs[i];
			// Pair i sets the winner of group i against the runner-up of group i XOR 1, so groups
			// 0 and 1 cross, and 2 and 3: for i 2 the runner-up comes from group 3.
			Assert.Same( ChampionshipsController.groups[i].teamsData[0], pair.team1 );
			Assert.Same( ChampionshipsController.groups[i ^ 1].teamsData[1], pair.team2 );
		}
		MatchData match = user().getMatch( ChampionshipsController.GROUP_ROUND_COUNT );
		// The bracket position gives a slot from 0 to 7 when each part is 0 or 1: horizontal 1,
		// vertical 0, pair position 1 is slot 5, which is pair 2 as its team2.
		int slot = (int)match.horizontalType * 4 + (int)match.verticalType * 2 + (int)match.pairPositionType;
		ChampionshipsPair userPair = ChampionshipsController.knockout8in4Pairs[slot / 2];
		Assert.Same( user(), slot % 2 == 0 ? userPair.team1 : userPair.team2 );
		ChampionshipsController.recordUserMatch( 21, 0 );
		ChampionshipsPair semi = ChampionshipsController.knockout4in2Pairs[slot / 4];
		// A win moves the user to semifinal slot / 4; slot 5 gives semifinal 1, and 5 % 4 is 1,
		// under 2, so the user is its team1.
		Assert.Same( user(), slot % 4 < 2 ? semi.team1 : semi.team2 );
	}

	[Fact]
	public void aKnockoutTieCountsAsAWinForTheUser()
	{
		newSeason();
		playGroupStage( 21, 0 );
		// A 14 to 14 knockout result is stored as a win, and the season goes on with another
		// opponent.
		ChampionshipsController.recordUserMatch( 14, 14 );
		Assert.True( user().getMatch( ChampionshipsController.GROUP_ROUND_COUNT ).isWin );
		Assert.Equal( -1, ChampionshipsController.getSeasonEndDialogIndex() );
		Assert.NotNull( ChampionshipsController.getCurrentUserOpponent() );
	}
}
