// The scenes and Resources prefabs of the game, built in code from blank placeholder objects in
// place of the Unity editor's: each screen a GameObject with its component, every field the code
// reads filled (see Design for the values a designer would set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace GameHost
{
	public static class Levels
	{
		/// <summary>
		/// Level numbers, passed to Engine.registerLevel and Engine.loadLevel.
		/// </summary>
		public const int MENU = 0;
		public const int MATCH = 1;
		public const int LOADING = 2;

		/// <summary>
		/// Each type gets its own root object, and roots are wired in this order. DesignPlay needs
		/// SceneFlag before CameraController, and DesignFlow needs UIPause before UIHalftime.
		/// </summary>
		public static readonly Type[] menuLevel = {
			typeof( UIController ), typeof( UIHeadCoin ), typeof( UIHeadVS ), typeof( AudioController ), typeof( TeamLogo ),
			typeof( BillingManager ), typeof( UIMenuUIGetter ), typeof( UIMainMenu ), typeof( UITeamVS ),
			typeof( UIWelcomeCreator ), typeof( UISelectTeamCreator ), typeof( UISettingCreator ), typeof( UIStoreCreator ),
			typeof( UIStatisticsCreator ), typeof( UIChampionshipsCreator ), typeof( UIAchievementsCreator )
		};

		public static readonly Type[] matchLevel = {
			typeof( UIController ), typeof( UIHeadCoin ), typeof( UIHeadVS ), typeof( AudioController ), typeof( TeamLogo ),
			typeof( Stadium ), typeof( UISnap ), typeof( UIPlaying ), typeof( UIPause ), typeof( UIQuarter ), typeof( UIHalftime ),
			typeof( UIEndDown ), typeof( UIGuessCoinCreator ), typeof( UIPrepareCreator ), typeof( UISetFormation ),
			typeof( UIGameOverCreator ), typeof( UIStoreCreator ), typeof( SceneFlag ), typeof( CameraController ), typeof( OperationHint )
		};

		public static readonly Type[] loadingLevel = { typeof( FakeLoading ) };

		/// <summary>
		/// Screens UIController shows; they start hidden.
		/// </summary>
		private static readonly Type[] hiddenScreens = {
			typeof( UIMainMenu ), typeof( UITeamVS ), typeof( UISnap ), typeof( UIPlaying ), typeof( UIPause ), typeof( UIQuarter ),
			typeof( UIHalftime ), typeof( UIEndDown ), typeof( UISetFormation )
		};

		/// <summary>
		/// The Resources prefabs: name and root component.
		/// </summary>
		public static readonly string[] prefabNames = {
			"UIWelcome", "UISelectTeam", "UISetting", "UIStoreSwiper", "UIStatistics", "UIChampionships", "UIAchievements",
			"UIGuessCoin", "UIPrepare", "UIGameOver", "Tutorial"
		};

		/// <summary>
		/// The components of the level or prefab being built; make hands these out for fields of a
		/// matching type instead of making new ones.
		/// </summary>
		private static List<Component> roots;
		/// <summary>
		/// This count only ever grows, across levels and prefabs, and gives placeButton its next
		/// cell.
		/// </summary>
		private static int buttonCount;
		/// <summary>
		/// True while a prefab is built, which lets the madeInPrefabs types be made for empty
		/// fields.
		/// </summary>
		private static bool inPrefab;

		/// <summary>
		/// Registers the three levels and every Resources prefab with the engine.
		/// </summary>
		public static void register()
		{
			Engine.registerLevel( MENU, delegate() { buildLevel( menuLevel ); } );
			Engine.registerLevel( MATCH, delegate() { buildLevel( matchLevel ); } );
			Engine.registerLevel( LOADING, delegate() { buildLevel( loadingLevel ); } );
			for( int i = 0 ; i < prefabNames.Length ; i++ )
			{
				// The class is looked up by name in the Game assembly, so each prefab name must
				// equal its root class's name.
				Type type = Type.GetType( prefabNames[i] + ", Game" );
				buildPrefab( prefabNames[i], type );
			}
			Engine.beginBuild();
			Engine.registerPrefab( "UIMainMenu", new GameObject( "UIMainMenu" ) );
			Engine.endBuild();
			// One material per team skin, registered under its skin name.
			for( int i = 0 ; i < Design.materialNames.Length ; i++ )
			{
				Material material = new Material();
				material.name = Design.materialNames[i];
				Engine.registerPrefab( material.name, material );
			}
		}

		public static void buildLevel( Type[] types )
		{
			// Every root is created before any is wired, so a field can point at a root listed
			// after its owner.
			roots = new List<Component>();
			for( int i = 0 ; i < types.Length ; i++ )
			{
				GameObject go = newObject( types[i].Name, null );
				roots.Add( go.AddComponent( types[i] ) );
			}
			for( int i = 0 ; i < roots.Count ; i++ )
			{
				wire( roots[i], 0 );
			}
			for( int i = 0 ; i < roots.Count ; i++ )
			{
				// Screens are hidden only after wiring, so setups ran on active objects;
				// SetActiveRecursively hides their children too.
				if( Array.IndexOf( hiddenScreens, roots[i].GetType() ) >= 0 )
				{
					roots[i].gameObject.SetActiveRecursively( false );
				}
			}
		}

		/// <summary>
		/// A prefab: built outside the scene, wired against its own root only.
		/// </summary>
		public static GameObject buildPrefab( string name, Type type, params Type[] extra )
		{
			Engine.beginBuild();
			// buildPrefab can run inside a level's wiring through make, so the outer roots and
			// flag are saved here and restored below.
			List<Component> saved = roots;
			bool savedInPrefab = inPrefab;
			inPrefab = true;
			roots = new List<Component>();
			GameObject go = newObject( type.Name, null );
			roots.Add( go.AddComponent( type ) );
			for( int i = 0 ; i < extra.Length ; i++ )
			{
				go.AddComponent( extra[i] );
			}
			// Wired against its own root only, so a field of a level-root type gets a new object
			// or stays null, not a reference into the scene.
			wire( roots[0], 0 );
			roots = saved;
			inPrefab = savedInPrefab;
			Engine.registerPrefab( name, go );
			Engine.endBuild();
			return go;
		}

		private static GameObject newObject( string name, Transform parent )
		{
			GameObject go = new GameObject( name );
			// Every object carries these three components, which lets make return them for fields
			// of those types.
			go.AddComponent<GUITexture>();
			go.AddComponent<Animation>();
			go.AddComponent<Renderer>();
			if( parent != null )
			{
				go.transform.parent = parent;
			}
			return go;
		}

		private static void wire( Component component, int depth )
		{
			Type type = component.GetType();
			Action<Component> setup;
			FieldInfo[] fields = type.GetFields( BindingFlags.Public | BindingFlags.Instance );
			for( int i = 0 ; i < fields.Length ; i++ )
			{
				FieldInfo field = fields[i];
				// Read-only fields and fields declared in the engine's assembly are skipped.
				if( field.IsInitOnly || field.DeclaringType.Assembly == typeof( GameObject ).Assembly )
				{
					continue;
				}
				string key = type.Name + "." + field.Name;
				object value;
				// A design value replaces the field even if an initializer already set it.
				if( Design.values.TryGetValue( key, out value ) )
				{
					field.SetValue( component, value );
					continue;
				}
				// Fields that already hold a value, for example from an initializer, are kept.
				if( field.GetValue( component ) != null )
				{
					continue;
				}
				value = make( field.FieldType, field.Name, key, component, depth );
				if( value != null )
				{
					field.SetValue( component, value );
				}
			}
			// A second pass, so a parent field's object exists whatever the field order; the
			// type's setup runs last.
			for( int i = 0 ; i < fields.Length ; i++ )
			{
				string parent;
				if( Design.parents.TryGetValue( type.Name + "." + fields[i].Name, out parent ) )
				{
					transformOf( fields[i].GetValue( component ) ).parent = transformOf( type.GetField( parent ).GetValue( component ) );
				}
			}
			if( Design.setups.TryGetValue( type.Name, out setup ) )
			{
				setup( component );
			}
		}

		private static object make( Type fieldType, string name, string key, Component owner, int depth )
		{
			if( fieldType.IsArray )
			{
				Type element = fieldType.GetElementType();
				int size;
				if( !Design.sizes.TryGetValue( key, out size ) )
				{
					// An array of plain values with no listed size stays null; arrays of engine
					// objects default to 6 elements.
					if( !isObjectType( element ) )
					{
						return null;
					}
					size = 6;
				}
				Array array = Array.CreateInstance( element, size );
				for( int i = 0 ; i < size ; i++ )
				{
					// Elements are named with their index, for example btBuyList0 to btBuyList5.
					// The null key means no prefab lookup, and elements stay at the owner's depth.
					array.SetValue( make( element, name + i, null, owner, depth ), i );
				}
				return array;
			}
			if( fieldType == typeof( Texture ) || fieldType == typeof( Material ) )
			{
				// Textures and materials are made blank and take the field's name.
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance( fieldType );
				asset.name = name;
				return asset;
			}
			if( fieldType == typeof( GameObject ) )
			{
				Type[] prefab;
				if( key != null && Design.prefabs.TryGetValue( key, out prefab ) )
				{
					Type[] extra = new Type[prefab.Length - 1];
					Array.Copy( prefab, 1, extra, 0, extra.Length );
					// The key becomes the prefab's name: "Stadium.playerPrefab" builds a Player
					// root with no extra components.
					return buildPrefab( key, prefab[0], extra );
				}
				return newObject( name, owner.transform );
			}
			if( !typeof( Component ).IsAssignableFrom( fieldType ) || fieldType.IsAbstract )
			{
				return null;
			}
			// The first root assignable to the field's type is reused.
			for( int i = 0 ; i < roots.Count ; i++ )
			{
				if( fieldType.IsInstanceOfType( roots[i] ) )
				{
					return roots[i];
				}
			}
			// Such a field stays null for MonoInstance singletons, for neverMade types, below
			// depth 4, and for madeInPrefabs types outside a prefab; the depth limit ends
			// recursion through nested fields.
			if( isSingleton( fieldType ) || Array.IndexOf( Design.neverMade, fieldType ) >= 0 || depth > 4
				|| ( !inPrefab && Array.IndexOf( Design.madeInPrefabs, fieldType ) >= 0 ) )
			{
				return null;
			}
			GameObject go = newObject( name, owner.transform );
			if( fieldType == typeof( Transform ) )
			{
				return go.transform;
			}
			if( fieldType == typeof( GUITexture ) || fieldType == typeof( Animation ) || fieldType == typeof( Renderer ) )
			{
				return go.GetComponent( fieldType );
			}
			Component made = go.AddComponent( fieldType );
			if( fieldType == typeof( MyText ) )
			{
				go.AddComponent<GUIText>();
			}
			if( fieldType == typeof( MyButton ) || fieldType == typeof( MyButtonContainer ) )
			{
				placeButton( go );
			}
			// The new component is wired one level deeper, so its own empty fields are filled in
			// turn.
			wire( made, depth + 1 );
			return made;
		}

		/// <summary>
		/// Each button gets its own spot on a 40 x 40 grid of the screen.
		/// </summary>
		private static void placeButton( GameObject go )
		{
			// For example, cell 41 gives x and y of (1 + 0.5) / 40 = 0.0375. The 1601st button
			// wraps back to cell 0 and shares the first button's spot.
			int cell = buttonCount++ % 1600;
			go.transform.position = new Vector3( ( cell % 40 + 0.5f ) / 40.0f, ( cell / 40 + 0.5f ) / 40.0f, 1 );
			// A 20 by 12 pixel box centred on the button's position.
			go.guiTexture.pixelInset = new Rect( -10, -6, 20, 12 );
		}

		private static Transform transformOf( object value )
		{
			GameObject go = value as GameObject;
			// A parent or child can be held as a GameObject or as a component, and this returns
			// the transform either way.
			return go != null ? go.transform : ( (Component)value ).transform;
		}

		private static bool isObjectType( Type type )
		{
			return typeof( UnityEngine.Object ).IsAssignableFrom( type );
		}

		private static bool isSingleton( Type type )
		{
			// Walks up the base classes, because a singleton may derive from MonoInstance<>
			// indirectly.
			for( Type t = type ; t != null ; t = t.BaseType )
			{
				if( t.IsGenericType && t.GetGenericTypeDefinition() == typeof( MonoInstance<> ) )
				{
					return true;
				}
			}
			return false;
		}
	}
}
