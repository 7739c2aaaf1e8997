// Starts the game in the console and plays it from commands, one a line on standard input:
// click NAME, key escape, tap X Y, drag X1 Y1 X2 Y2, tilt X Y, wait SECONDS, show, quit.
using System;
using UnityEngine;

namespace GameHost
{
	public static class Program
	{
		public static int Main( string[] args )
		{
			Host.start();
			Console.WriteLine( Host.screen() );
			string line;
			while( ( line = Console.ReadLine() ) != null )
			{
				if( line.Trim() == "quit" )
				{
					break;
				}
				Console.WriteLine( "> " + line.Trim() );
				if( !Host.command( line ) )
				{
					Console.WriteLine( "not done: " + line.Trim() );
				}
				Console.WriteLine( Host.screen() );
				if( Engine.quitRequested )
				{
					Console.WriteLine( "the game quit" );
					break;
				}
			}
			return 0;
		}
	}
}
