/*
 * Checks what the settings, team change, fans and skill upgrades put into GameData and UserCenter:
 * muting and its survival across a restart, a new championship season after a team change, the
 * level curve over fans, and upgrade costs per level.
 */
using UnityEngine;
using Xunit;

public class DataTests : Game
{
	[Fact]
	public void settingsSwitchMusicAndEffectsAndARestartKeepsThem()
	{
		startAtMainMenu();
		run( "click btSetting\nwait 2\nclick btMusic\nclick btEffect" );
		AudioController audio = MonoInstance<AudioController>.instance;
		Assert.True( audio.audioMenu.mute );
		Assert.True( audio.audioNumUp.mute );
		// Music is clicked a second time and so comes back on, while effects stay off.
		run( "click btMusic\nclick btBack\nwait 2" );
		Assert.False( audio.audioMenu.mute );
		GameData.isLoaded = false;
		// With isLoaded cleared, starting again reads back the prefs file this test wrote.
		start();
		run( "wait 2" );
		Assert.Equal( "UIWelcomeCreator", screen() );
		Assert.True( GameData.isMusicOn );
		Assert.False( GameData.isSoundEffectOn );
	}

	[Fact]
	public void changingTeamStartsANewChampionship()
	{
		startAtMainMenu();
		TeamName team = UserCenter.getTeamName();
		int season = ChampionshipsController.season;
		// The drag moves the team list off the current team before the change is confirmed.
		run( "click btSetting\nwait 2\nclick btChangeTeam\nwait 2\ndrag 0.5 0.5 0.3 0.5\nwait 2\nclick btConfirm\nclick btOK_ChangeTeam\nwait 2" );
		Assert.Equal( "UISettingCreator", screen() );
		Assert.NotEqual( team, UserCenter.getTeamName() );
		Assert.Equal( season + 1, ChampionshipsController.season );
	}

	[Fact]
	public void theLevelRisesWithFansEachLevelNeedingMore()
	{
		GameData.init();
		// Level 1 needs 100 fans and level 2 needs 300, so the second level takes 200 more fans
		// where the first took 100; levels are compared to 3 decimals.
		int[] fans = { 0, 50, 100, 200, 300 };
		float[] levels = { 0, 0.5f, 1, 1.5f, 2 };
		for( int i = 0 ; i < fans.Length ; i++ )
		{
			GameData.fans = fans[i];
			Assert.Equal( levels[i], UserCenter.getLevel(), 3 );
		}
	}

	[Fact]
	public void upgradeCostRisesWithTheLevelUntilTheSkillIsFull()
	{
		GameData.init();
		int cost = UserCenter.getSkillUpgradeCoins( SkillType.SPIN );
		for( int level = 1 ; level <= 5 ; level++ )
		{
			Assert.False( UserCenter.isSkillFullUpgrade( SkillType.SPIN ) );
			Assert.Equal( (UpgradeLevel)level, UserCenter.upgradeSkill( SkillType.SPIN ) );
			// After every upgrade but the fifth, the next upgrade must cost more than the one
			// before.
			Assert.True( level == 5 || UserCenter.getSkillUpgradeCoins( SkillType.SPIN ) > cost );
			cost = UserCenter.getSkillUpgradeCoins( SkillType.SPIN );
		}
		Assert.True( UserCenter.isSkillFullUpgrade( SkillType.SPIN ) );
		// Upgrading a full skill changes nothing and returns LEVEL_5 again.
		Assert.Equal( UpgradeLevel.LEVEL_5, UserCenter.upgradeSkill( SkillType.SPIN ) );
	}
}
