using Xunit;

public class StartTests : Game
{
	[Fact]
	public void firstLaunchOpensTheTeamPickerWithItsWelcomeDialog()
	{
		start();
		run( "wait 2" );
		Assert.Equal( "UISelectTeamCreator", screen() );
		Assert.NotNull( GameHost.Host.findButton( "btOk_Welcome" ) );
	}
}
