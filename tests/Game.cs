// What every test shares: a fresh engine with the game's own levels and prefabs, saved data in a
// file of its own, and the player's commands of the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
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
		Engine.logExceptions = false;
		freshStatics();
	}

	private static Dictionary<FieldInfo, object> launchValues;

	/// <summary>
	/// Each test is a new run of the program: the game's static fields get the values they had
	/// at launch (arrays copied).
	/// </summary>
	private static void freshStatics()
	{
		Engine.reset();
		if( launchValues == null )
		{
			launchValues = new Dictionary<FieldInfo, object>();
			Type[] types = typeof( Stadium ).Assembly.GetTypes();
			for( int i = 0 ; i < types.Length ; i++ )
			{
				if( types[i].ContainsGenericParameters )
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor( types[i].TypeHandle );
				FieldInfo[] fields = types[i].GetFields( BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic );
				for( int j = 0 ; j < fields.Length ; j++ )
				{
					if( !fields[j].IsLiteral && !fields[j].IsInitOnly )
					{
						launchValues[fields[j]] = fields[j].GetValue( null );
					}
				}
			}
		}
		foreach( KeyValuePair<FieldInfo, object> pair in launchValues )
		{
			Array array = pair.Value as Array;
			pair.Key.SetValue( null, array != null ? array.Clone() : pair.Value );
		}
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
