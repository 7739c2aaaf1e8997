/*
 * Covers the menu widgets: first-launch team picking, UIAlignList snapping and the calls to its
 * listener, MyButton's press and release, and the achievements pages. The test class is itself the
 * list's UIListEventBase listener, and its three callbacks write each call into events as text so
 * a test can compare the order of calls as one joined string.
 */
using System.Collections.Generic;
using GameHost;
using UnityEngine;
using Xunit;

public class MenuTests : Game, UIListEventBase
{
	private List<string> events = new List<string>();

	public void onListEndMove( int index ) { events.Add( "end " + index ); }
	public void onListStartMove() { events.Add( "start" ); }
	public void onListMoveChangeCenter( int preIndex, int curIndex ) { events.Add( preIndex + ">" + curIndex ); }

	[Fact]
	public void firstLaunchPicksTheDraggedTeamAndReachesTheMainMenu()
	{
		start();
		run( "wait 2\nclick btOk_Welcome\nwait 1" );
		UISelectTeam picker = MonoInstance<UISelectTeam>.instance;
		TeamName before = picker.choosedTeam;
		// A drag to the right brings the team before into the centre, to the left the one after.
		run( before > 0 ? "drag 0.3 0.5 0.7 0.5\nwait 1" : "drag 0.7 0.5 0.3 0.5\nwait 1" );
		TeamName picked = picker.choosedTeam;
		Assert.Equal( before > 0 ? before - 1 : before + 1, picked );
		run( "click btConfirm\nwait 3" );
		Assert.Equal( "UIMainMenu", screen() );
		Assert.Equal( picked, UserCenter.getTeamName() );
		Assert.True( GameData.hasSelectTeam );
	}

	[Fact]
	public void anAlignListSnapsToTheNearestItemAndTellsItsListener()
	{
		// The list is built without any level, straight on new game objects.
		UIAlignList list = new GameObject( "list" ).AddComponent<UIAlignList>();
		list.registerEventListener( this );
		for( int i = 0 ; i < 5 ; i++ )
		{
			list.addItem( new GameObject( "item" + i ).AddComponent<UIAlignListItem>() );
		}
		list.postAddItems();
		// Centering item 1 already reports its end of move, the first entry of events.
		list.setItemToCenter( 1 );
		// 0.4 screens at 0.3 a space is 1.33 items: the list stops on item 2.
		Host.drag( 0.6f, 0.5f, 0.2f, 0.5f );
		Engine.run( 1 );
		// The drag reports its start, the change of centre from 1 to 2, and the stop on 2.
		Assert.Equal( "end 1|start|1>2|end 2", string.Join( "|", events.ToArray() ) );
		// Item 2 ends centred at x 0.5.
		Assert.Equal( 0.5f, list.transform.GetChild( 2 ).position.x, 3 );
		// Past the last item it comes back to it; ignoring input it does not move.
		Host.drag( 0.9f, 0.5f, 0.1f, 0.5f );
		Engine.run( 1 );
		Assert.Equal( "end 4", events[events.Count - 1] );
		// With input ignored, a drag records no event.
		list.isIgnoreInput = true;
		int count = events.Count;
		Host.drag( 0.2f, 0.5f, 0.8f, 0.5f );
		Assert.Equal( count, events.Count );
	}

	[Fact]
	public void aButtonClicksOnlyWhileItTakesInput()
	{
		GameObject go = new GameObject( "bt" );
		go.AddComponent<GUITexture>();
		MyButton button = go.AddComponent<MyButton>();
		go.transform.position = new Vector3( 0.5f, 0.5f, 0 );
		Input.setMousePosition( new Vector3( 480, 320, 0 ) );
		Input.setMouseButton( true );
		// A press and a release over the button, on two separate steps, make a click.
		Engine.step();
		Assert.Equal( ButtonState.Actived, button.state );
		Input.setMouseButton( false );
		Engine.step();
		Assert.True( button.isClick );
		button.isClick = false;
		button.isIgnoreInput = true;
		// While the button ignores input, a click does nothing.
		Host.click( "bt" );
		Assert.False( button.isClick );
		button.isIgnoreInput = false;
		// A disabled button does not click either.
		button.setState( ButtonState.Disable );
		Host.click( "bt" );
		Assert.False( button.isClick );
	}

	[Fact]
	public void theAchievementsPagesSwipeAndBrightenTheirFlag()
	{
		startAtMainMenu();
		run( "click btAchievements\nwait 3" );
		UIAchievements achievements = MonoInstance<UIAchievements>.instance;
		// Swiping left moves to the second page, whose flag alpha becomes 0.5 while the others
		// stay at 0.25.
		run( "drag 0.9 0.5 0.2 0.5\nwait 2" );
		for( int i = 0 ; i < achievements.imgFlags.Length ; i++ )
		{
			Assert.Equal( i == 1 ? 0.5f : 0.25f, achievements.imgFlags[i].color.a );
		}
		run( "click btBack\nwait 3" );
		Assert.Equal( "UIMainMenu", screen() );
		Assert.Null( MonoInstance<UIAchievements>.instance );
	}
}
