// Designer values for the screens of one part of the game (see Design).
using System;
using UnityEngine;

namespace GameHost
{
	public static class DesignFlow
	{
		public static void fill()
		{
			// Entries come in pairs: an owner "Type.field", then the space-separated names of that
			// type's fields whose objects hang under the owner's object. The loop reads them two
			// at a time, so the array must keep an even length.
			string[] nested = {
				"Tutorial.ojSkipDialog", "btOK btCancel txtSureSkip",
				"Tutorial.ojOperations", "btJukeLeft btJukeRight btSpinLeft btSpinRight btSpeedUp btTackle",
				"UIGuessCoin.ojDialog", "txtGuessResult txtGuessDescribe btNext btKick btReceive",
				"UIGameOver.ojDialog", "btOk txtDialogDescribe",
				"UIGameOver.ojUpgrade", "txtUpgradeCount",
				"UISnap.ojChangeFormation", "btChangeLeft btChangeRight" };
			for( int i = 0 ; i < nested.Length ; i += 2 )
			{
				string type = nested[i].Split( '.' )[0];
				foreach( string field in nested[i + 1].Split( ' ' ) )
				{
					// For example, "Tutorial.btOK" maps to "ojSkipDialog", so Levels.wire moves
					// btOK's transform under ojSkipDialog's.
					Design.parents[type + "." + field] = nested[i].Split( '.' )[1];
				}
			}
			// The formation change buttons sit in the corners that UISnap keeps out of the snap touch.
			Design.setups["UISnap"] = delegate( Component c )
			{
				UISnap snap = (UISnap)c;
				// These points are the centres of Design's exclude rects: left (0, 0, 0.2, 0.35)
				// gives (0.1, 0.175), near 0.17, and the right rect starting at 0.8 gives x 0.9.
				snap.btChangeLeft.transform.position = new Vector3( 0.1f, 0.17f, 1 );
				snap.btChangeRight.transform.position = new Vector3( 0.9f, 0.17f, 1 );
			};
			// One hint slot per declared OperationHintType value.
			Design.sizes["OperationHint.hints"] = Enum.GetValues( typeof( OperationHintType ) ).Length;
			// The pause screen's title and buttons, which the halftime screen hides.
			Design.setups["UIPause"] = delegate( Component c )
			{
				UIPause pause = (UIPause)c;
				// Setups run after the fields are wired, so the three buttons already exist. The
				// halftime setup finds this group and the title below by name, so the names must
				// match.
				GameObject buttons = new GameObject( "ojPauseButtons" );
				buttons.transform.parent = pause.transform;
				pause.btResume.transform.parent = buttons.transform;
				pause.btRestart.transform.parent = buttons.transform;
				pause.btMainMenu.transform.parent = buttons.transform;
				GameObject title = new GameObject( "imgPauseTitle" );
				title.AddComponent<GUITexture>();
				title.transform.parent = pause.transform;
			};
			Design.setups["UIHalftime"] = delegate( Component c )
			{
				UIHalftime halftime = (UIHalftime)c;
				// This relies on UIPause's setup having run first: UIPause comes before UIHalftime
				// among matchLevel's roots, and roots are wired in that order. The fields found
				// here replace the blank objects that wiring made for them.
				Transform pause = halftime.uiPause.transform;
				for( int i = 0 ; i < pause.childCount ; i++ )
				{
					if( pause.GetChild( i ).name == "ojPauseButtons" )
					{
						halftime.ojPauseButtons = pause.GetChild( i ).gameObject;
					}
					if( pause.GetChild( i ).name == "imgPauseTitle" )
					{
						halftime.imgPauseTitle = pause.GetChild( i ).guiTexture;
					}
				}
			};
		}
	}
}
