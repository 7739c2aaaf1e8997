// Unity's part for the console: starts the game, turns each command into input and frames, and
// tells what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace GameHost
{
	public static class Host
	{
		/// <summary>
		/// Registers the levels and prefabs and loads the menu level, as the player starts the game.
		/// </summary>
		public static void start()
		{
			// The levels must be registered before the menu level can load. One step then runs a
			// first frame before the first screen print.
			Engine.reset();
			Levels.register();
			Engine.loadLevel( Levels.MENU );
			Engine.step();
		}

		/// <summary>
		/// Runs one command line; false when the line is not a command.
		/// </summary>
		public static bool command( string line )
		{
			// Splitting on both spaces and tabs and dropping empty entries lets extra whitespace
			// pass. A blank line gives no words and counts as done.
			string[] words = line.Trim().Split( new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
			if( words.Length == 0 )
			{
				return true;
			}
			switch( words[0] )
			{
			case "click":
				// Only a one-word name is accepted; false also when no active button has it.
				return words.Length == 2 && click( words[1] );
			case "key":
				if( words.Length != 2 || words[1] != "escape" )
				{
					return false;
				}
				// Only the escape key is handled; two frames follow the press, as after a click's
				// release.
				Input.pressKey( KeyCode.Escape );
				Engine.step();
				Engine.step();
				return true;
			case "tap":
				if( words.Length != 3 )
				{
					return false;
				}
				// A tap is a drag that starts and ends at the same point, so it takes the same
				// frames as a drag.
				drag( number( words[1] ), number( words[2] ), number( words[1] ), number( words[2] ) );
				return true;
			case "drag":
				if( words.Length != 5 )
				{
					return false;
				}
				drag( number( words[1] ), number( words[2] ), number( words[3] ), number( words[4] ) );
				return true;
			case "tilt":
				if( words.Length != 3 )
				{
					return false;
				}
				// Only x and y come from the command; z stays -1.
				Input.acceleration = new Vector3( number( words[1] ), number( words[2] ), -1 );
				Engine.step();
				return true;
			case "wait":
				if( words.Length != 2 )
				{
					return false;
				}
				Engine.run( number( words[1] ) );
				return true;
			// Nothing to do here, since Program prints the screen after every command.
			case "show":
				return true;
			}
			return false;
		}

		private static float number( string word )
		{
			// The invariant culture makes "0.5" parse the same under any locale. A malformed word
			// throws here and is not caught in command.
			return float.Parse( word, CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// Presses and releases the mouse over the active button of that name.
		/// </summary>
		public static bool click( string name )
		{
			MyButton button = findButton( name );
			if( button == null )
			{
				return false;
			}
			Rect rect = button.getScreenRect();
			// Clicks at the centre of the rect: for example, (100, 50, 20, 12) gives (110, 56).
			Input.setMousePosition( new Vector3( rect.x + rect.width / 2, rect.y + rect.height / 2, 0 ) );
			Input.setMouseButton( true );
			// One frame with the button down, then one with it up and one more.
			Engine.step();
			Input.setMouseButton( false );
			Engine.step();
			Engine.step();
			return true;
		}

		public static MyButton findButton( string name )
		{
			List<MyButton> buttons = activeButtons();
			for( int i = 0 ; i < buttons.Count ; i++ )
			{
				// With duplicate names, the first active match in Engine.sceneObjects order wins.
				if( buttons[i].gameObject.name == name )
				{
					return buttons[i];
				}
			}
			return null;
		}

		/// <summary>
		/// Presses at one screen fraction, moves to the other over a third of a second and releases.
		/// </summary>
		public static void drag( float x1, float y1, float x2, float y2 )
		{
			// The ten move frames plus the press and release frames make twelve in all.
			int steps = 10;
			Input.setMousePosition( new Vector3( x1 * Screen.width, y1 * Screen.height, 0 ) );
			Input.setMouseButton( true );
			Engine.step();
			for( int i = 1 ; i <= steps ; i++ )
			{
				float t = (float)i / steps;
				// The point moves linearly: going from x 0.2 to 0.8, step 5 (t 0.5) puts it at 0.5
				// of Screen.width.
				Input.setMousePosition( new Vector3( ( x1 + ( x2 - x1 ) * t ) * Screen.width, ( y1 + ( y2 - y1 ) * t ) * Screen.height, 0 ) );
				Engine.step();
			}
			Input.setMouseButton( false );
			Engine.step();
		}

		public static List<MyButton> activeButtons()
		{
			List<MyButton> result = new List<MyButton>();
			List<GameObject> objects = Engine.sceneObjects();
			for( int i = 0 ; i < objects.Count ; i++ )
			{
				MyButton button = objects[i].GetComponent<MyButton>();
				// Buttons on inactive objects are left out, so click cannot reach hidden screens.
				if( button != null && objects[i].active )
				{
					result.Add( button );
				}
			}
			return result;
		}

		public static List<string> activeTexts()
		{
			List<string> result = new List<string>();
			List<GameObject> objects = Engine.sceneObjects();
			for( int i = 0 ; i < objects.Count ; i++ )
			{
				GUIText text = objects[i].GetComponent<GUIText>();
				// A text is listed only if it has MyText and a non-empty, enabled GUIText on an
				// active object, as "name=text".
				if( text != null && text.enabled && objects[i].active && objects[i].GetComponent<MyText>() != null && !string.IsNullOrEmpty( text.text ) )
				{
					result.Add( objects[i].name + "=" + text.text );
				}
			}
			return result;
		}

		/// <summary>
		/// The screen UIController shows (and a popup over it), by class.
		/// </summary>
		public static string currentScreen()
		{
			UIController controller = MonoInstance<UIController>.instance;
			if( controller == null )
			{
				// Without a UIController, the loading level reports "loading" and any other level
				// "none".
				return Engine.loadedLevel == Levels.LOADING ? "loading" : "none";
			}
			string name = controller.currentUI == null ? "none" : controller.currentUI.GetType().Name;
			if( controller.isShowingPopUp && controller.uiPopUp != null )
			{
				name += " + " + controller.uiPopUp.GetType().Name;
			}
			return name;
		}

		public static string header()
		{
			// The match header is checked first, so if both headers are active only the score line
			// shows.
			if( UIHeadVS.instance != null && UIHeadVS.instance.gameObject.active )
			{
				return "score " + text( UIHeadVS.instance.txtUserScore ) + ":" + text( UIHeadVS.instance.txtOpponentScore ) + "  quarter "
					+ text( UIHeadVS.instance.txtQuarter ) + text( UIHeadVS.instance.txtQuarterPostfix ) + "  time " + text( UIHeadVS.instance.txtTime )
					+ "  down " + text( UIHeadVS.instance.txtDown );
			}
			if( UIHeadCoin.instance != null && UIHeadCoin.instance.gameObject.active )
			{
				return "coins " + text( UIHeadCoin.instance.txtCoins ) + "  " + text( UIHeadCoin.instance.txtLevel );
			}
			return "none";
		}

		private static string text( MyText myText )
		{
			// A missing MyText or GUIText gives an empty string rather than failing.
			return myText == null || myText.guiText == null ? "" : myText.guiText.text;
		}

		public static string screen()
		{
			StringBuilder builder = new StringBuilder();
			// Four lines: screen, header, texts and buttons, with no newline after the last.
			builder.Append( "screen: " ).Append( currentScreen() ).Append( '\n' );
			builder.Append( "header: " ).Append( header() ).Append( '\n' );
			builder.Append( "texts: " ).Append( string.Join( " | ", activeTexts().ToArray() ) ).Append( '\n' );
			List<MyButton> buttons = activeButtons();
			List<string> names = new List<string>();
			for( int i = 0 ; i < buttons.Count ; i++ )
			{
				names.Add( buttons[i].gameObject.name );
			}
			builder.Append( "buttons: " ).Append( string.Join( " ", names.ToArray() ) );
			return builder.ToString();
		}
	}
}
