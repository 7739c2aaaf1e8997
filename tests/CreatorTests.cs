/*
 * Going from settings into the team change and back keeps the same UISetting and returns to
 * UISettingCreator, while Escape from there reaches the main menu and destroys that UISetting.
 */
using Xunit;

public class CreatorTests : Game
{
	[Fact]
	public void aCreatorKeepsItsScreenUntilABackPathMarksIt()
	{
		startAtMainMenu();
		run( "click btSetting\nwait 3" );
		UISetting settings = MonoInstance<UISetting>.instance;
		run( "click btChangeTeam\nwait 3\nclick btBack\nwait 3" );
		Assert.Equal( "UISettingCreator", screen() );
		Assert.Same( settings, MonoInstance<UISetting>.instance );
		run( "key escape\nwait 3" );
		Assert.Equal( "UIMainMenu", screen() );
		Assert.Null( MonoInstance<UISetting>.instance );
	}
}
