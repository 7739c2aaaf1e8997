// What every test shares: a fresh engine with the game's own levels and prefabs, saved data in a
// file of its own, and the player's commands of the host.
using System;
using System.IO;
using GameHost;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

public abstract class Game : IDisposable
{
	private string prefsFile;

	protected Game()
	{
		prefsFile = Path.Combine( Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString( "N" ) + ".txt" );
		PlayerPrefs.filePath = prefsFile;
		AppStoreBilling.testPaid = false;
	}

	/// <summary>
	/// Starts the game as the player does, from the menu level.
	/// </summary>
	protected void start()
	{
		Host.start();
	}

	/// <summary>
	/// The first launch: the welcome dialog closed, the team confirmed, the main menu reached.
	/// </summary>
	protected void startAtMainMenu()
	{
		start();
		run( "wait 2\nclick btOk_Welcome\nwait 1\nclick btConfirm\nwait 3" );
	}

	protected void run( string commands )
	{
		string[] lines = commands.Split( '\n' );
		for( int i = 0 ; i < lines.Length ; i++ )
		{
			if( !Host.command( lines[i] ) )
			{
				throw new InvalidOperationException( "not done: " + lines[i] + "\n" + Host.screen() );
			}
		}
	}

	protected string screen()
	{
		return Host.currentScreen();
	}

	public void Dispose()
	{
		Engine.reset();
		File.Delete( prefsFile );
	}
}
