/*
 * Menu of four worlds that lets the player pick an unlocked world and then shows that world's
 * level-select submenu in place of the overview. worldSelectionState separates the two modes: in
 * selection mode inputs 0 to 3 open a world, 4 goes back and 9 toggles help, while in submenu mode
 * only input 5 + selectedWorld leaves again. levels builds the submenu and hides the overview,
 * backButtonAction and clean destroy it, and showObjects redraws each world from the profile's
 * progress. worldEndAnimation plays a win sequence that blows up a finished world's guards while
 * input is blocked.
 */
using UnityEngine;
using System.Collections;

//________________________________________________
public class LevelsMenu : StartMenuInfo 
{
	public GameObject alienExplosionPrefab;
	public GameObject cloudsGO;
	public GameObject smallPlanetsGO;
	public AudioSource winMusic;
	public AudioSource guardExplodeEffect;
	public LevelsMenuWorldObjects[] worldObjects;
	public GameObject help;
	public GameObject[] liteVersionEndHide;
	public GameObject[] liteVersionEndShow;
	
	private const string WORLD_END_ANIMATION_ROUTINE = "worldEndAnimationRoutine"; 

	private ProfileData profile;	
	private bool worldSelectionState;
	private int selectedWorld;
	private LevelSelectMenu zeelesMenu;
	private LevelSelectMenu wagonMenu;
	private LevelSelectMenu kreptosMenu;
	private LevelSelectMenu quantronMenu;
	/// <summary>
	/// Blocks processInput entirely while the world end animation runs, apart from the per-index
	/// disabledInput flags.
	/// </summary>
	private bool disableInput;

	//________________________________________________
	public override void reset( InfoComponent original )
	{
        base.reset( original );	
		worldSelectionState = true;
		profile = appController.getProfileData();		
		// Planets hidden by levels are switched back on so a reused menu starts with all worlds
		// visible.
		for( int i = 0; i < worldObjects.Length; i++ )
			worldObjects[ i ].planet.SetActive( true );
		disableInput = false;
		showObjects();
		
		GameCameraComponent gameCamera = (GameCameraComponent)FindObjectOfType( typeof( GameCameraComponent ) );
		help.transform.position = gameCamera.getControlPositionVector( startMenuController.helpButtonPosition, help.transform.position.z );
	}
	
	//________________________________________________
	public override void clean() 
	{
		base.clean();
		profile = null;
		if ( zeelesMenu != null ) 
		{
			zeelesMenu.destroy();
			zeelesMenu = null;
		}
		if ( wagonMenu != null ) 
		{
			wagonMenu.destroy();
			wagonMenu = null;
		}
		if ( kreptosMenu != null ) 
		{
			kreptosMenu.destroy();
			kreptosMenu = null;
		}
		if ( quantronMenu != null ) 
		{
			quantronMenu.destroy();
			quantronMenu = null;
		}
	}
	
	//________________________________________________
	public override void processInput( int index )
	{
		if ( disableInput )
			return;
			
		if ( worldSelectionState )
		{
			if ( index >= 0 && index <= 3 ) 
				levels( index );
			else if ( index == 4 ) 
				backButtonAction();
			else if ( help && index == 9 ) 
				displayHelp( !helpDisplayed );
		}
		else if ( selectedWorld == index - 5 ) 
		{
			// In a submenu, inputs 5 to 8 match worlds 0 to 3 and only the one equal to
			// selectedWorld + 5 goes back; e.g. with world 2 open, index 7 closes it. Help shown
			// by the submenu is closed first.
			LevelSelectMenu menu = (LevelSelectMenu)FindObjectOfType( typeof( LevelSelectMenu ) );
			if( menu.isHelpDisplayed() )
				menu.displayHelp( false );
			backButtonAction();
		}
	}
	
	//________________________________________________
	public virtual void startLevel( int level )
	{
		// Worlds are numbered from 1 when loading, so selectedWorld 0 loads world 1.
		startMenuController.stopMainMenuMusic();
		appController.loadLevel( selectedWorld + 1, level );
	}
	
	//________________________________________________
	public override void backButtonAction()
	{
		if( helpDisplayed )
			displayHelp( false );
		
		if( worldSelectionState )
			startMenuController.mainMenu();
		else 
		{
			disabledInput[ 0 ] = disabledInput[ 1 ] = disabledInput[ 2 ] = disabledInput[ 3 ] = disabledInput[ 4 ] = false;
			disabledInput[ 5 ] = disabledInput[ 6 ] = disabledInput[ 7 ] = disabledInput[ 8 ] = disabledInput[ 9 ] = false;
			
			help.SetActive( true );
			
			if( zeelesMenu != null ) 
			{
				zeelesMenu.destroy();
				zeelesMenu = null;
			}
			if( wagonMenu != null ) 
			{
				wagonMenu.destroy();
				wagonMenu = null;
			}
			if( kreptosMenu != null ) 
			{
				kreptosMenu.destroy();
				kreptosMenu = null;
			}
			if( quantronMenu != null ) 
			{
				quantronMenu.destroy();
				quantronMenu = null;
			}
			for( int i = 0; i < worldObjects.Length; i++ )
				worldObjects[ i ].planet.SetActive( true );
			
			showObjects();
			worldSelectionState = true;
		}
	}
	
	//________________________________________________
	public virtual void levels( int world ) 
	{
		if( helpDisplayed )
			displayHelp( false );
			
		// profile.world is compared with world + 1, so with profile.world 2 only indexes 0 and 1
		// open; other indexes are ignored.
		if( profile.world < world + 1 ) 
			return;
		
		for( int i = 0; i < liteVersionEndShow.Length; i++ )
		liteVersionEndShow[ i ].SetActive( false );

		selectedWorld = world;
		worldSelectionState = false;
		// Inputs 0 to 4 and 9 belong to the overview and are disabled here; each case below also
		// disables the three of inputs 5 to 8 that do not belong to the chosen world, leaving only
		// its back input.
		disabledInput[ 0 ] = disabledInput[ 1 ] = disabledInput[ 2 ] = disabledInput[ 3 ] = disabledInput[ 4 ] = disabledInput[ 9 ] = true; 
		
		hideObjects();

		for( int i = 0; i < worldObjects.Length; i++ )
			if( i != world )
				worldObjects[ i ].planet.SetActive( false );
		
		LevelSelectMenu levelSelectMenu = null;
		
		// Each submenu is kept in its own field so backButtonAction and clean can destroy it; only
		// world 0 leaves the help button active.
		switch( world )
		{
			case 0:
				zeelesMenu = (LevelSelectMenu)instantiate( worldObjects[ 0 ].menuGO ).GetComponent( typeof( LevelSelectMenu ) );
				levelSelectMenu = zeelesMenu;
				disabledInput[ 6 ] = disabledInput[ 7 ] = disabledInput[ 8 ] = true;
				break;
			case 1:
				wagonMenu = (LevelSelectMenu)instantiate( worldObjects[ 1 ].menuGO ).GetComponent( typeof( LevelSelectMenu ) );
				levelSelectMenu = wagonMenu;
				disabledInput[ 5 ] = disabledInput[ 7 ] = disabledInput[ 8 ] = true;
				help.SetActive( false );
				break;
			case 2:
				kreptosMenu = (LevelSelectMenu)instantiate( worldObjects[ 2 ].menuGO ).GetComponent( typeof( LevelSelectMenu ) );
				levelSelectMenu = kreptosMenu;
				disabledInput[ 5 ] = disabledInput[ 6 ] = disabledInput[ 8 ] = true;
				help.SetActive( false );
				break;
			case 3:
				quantronMenu = (LevelSelectMenu)instantiate( worldObjects[ 3 ].menuGO ).GetComponent( typeof( LevelSelectMenu ) );
				levelSelectMenu = quantronMenu;
				disabledInput[ 5 ] = disabledInput[ 6 ] = disabledInput[ 7 ] = true;
				help.SetActive( false );
				break;
		}

		// The world in progress gets the profile's current wave, earlier worlds get 20. On wave 1
		// of world 1 the submenu opens its help straight away.
		if( profile.world == world + 1 )
		{
			levelSelectMenu.init( this, profile.wave, profile.getWorldUpgradePoints( world ), appController.worlds[ world ].wavesUpgradePoints );
			if( profile.world == 1 && profile.wave == 1 )
				levelSelectMenu.displayHelp( true ); 
		}
		else
			levelSelectMenu.init( this, 20, profile.getWorldUpgradePoints( world ), appController.worlds[ world ].wavesUpgradePoints );
	}
	
	//________________________________________________
	public virtual void worldEndAnimation( int world )
	{		
		// world is counted from 1 here, as the routine indexes worldObjects[ world - 1 ]; the
		// routine name string must match its method.
		StartCoroutine( WORLD_END_ANIMATION_ROUTINE, world );
	}

	//________________________________________________
	public virtual IEnumerator worldEndAnimationRoutine( int world )
	{
		// Input stays locked across both waits, 8 seconds in all, and is released at the end.
		disableInput = true; 
		
		back.gameObject.SetActive( false );
		// Guards show for the finished world and for every world at or past profile.world, and
		// hide for earlier worlds, so the finished world's guards are visible before they explode.
		for( int i = 0; i < worldObjects.Length; i++ )
		{
			worldObjects[ i ].textButton.SetActive( false );
			worldObjects[ i ].flash.SetActive( false );
			if( i + 1 == world )
				worldObjects[ i ].gaurdsGroup.SetActive( true );
			else if( i + 1 < profile.world )
				worldObjects[ i ].gaurdsGroup.SetActive( false );
			else if( i + 1 >= profile.world )
				worldObjects[ i ].gaurdsGroup.SetActive( true );
			
		}
			
		winMusic.Play();
			
		yield return new WaitForSeconds( 3f );
	
		for( int i = 0; i < worldObjects[ world - 1 ].gaurds.Length; i++ )
		{
			createExplosion( worldObjects[ world - 1 ].gaurds[ i ].transform.position );
			worldObjects[ world - 1 ].gaurds[ i ].SetActive( false );
		}
	
		guardExplodeEffect.Play();
		
		yield return new WaitForSeconds( 5f );
		
		// showObjects runs initGalaxies again, so world visuals follow the profile as it is now.
		startMenuController.playMainMenuMusic();
		showObjects();
		disableInput = false; 
	}

	//________________________________________________
	private void createExplosion( Vector3 position )
	{
		// Created with Unity's Instantiate, not the instantiate helper, then reset against the
		// prefab's own component so it takes the prefab's settings.
		GameObject alienExplosion = (GameObject)Instantiate( alienExplosionPrefab, position, Quaternion.identity );
		InfoComponent infoComponent = (InfoComponent)alienExplosion.GetComponent( typeof( InfoComponent ) );
		infoComponent.reset( (InfoComponent)alienExplosionPrefab.GetComponent( typeof( InfoComponent ) ) );
	}
	
	//________________________________________________
	private void hideObjects()
	{
		cloudsGO.SetActive( false );
		smallPlanetsGO.SetActive( false );
		back.gameObject.SetActive( false );
		
		for( int i = 0; i < worldObjects.Length; i++ )
		{
			worldObjects[ i ].textButton.SetActive( false );
			worldObjects[ i ].gaurdsGroup.SetActive( false );
		}
	}
	
	//________________________________________________
	private void showObjects()
	{		
		cloudsGO.SetActive( true );
		smallPlanetsGO.SetActive( true );
		back.gameObject.SetActive( true );

		for( int i = 0; i < worldObjects.Length; i++ )
		{
			worldObjects[ i ].textButton.SetActive( true );
			worldObjects[ i ].gaurdsGroup.SetActive( true );
		}
			
		initGalaxies();
	}
	
	//________________________________________________
	private void initGalaxies()
	{
		// By default the liteVersionEndHide objects are on and liteVersionEndShow off; only the
		// lite branch below swaps them.
		for( int i = 0; i < liteVersionEndHide.Length; i++ )
			liteVersionEndHide[ i ].SetActive( true );

		for( int i = 0; i < liteVersionEndShow.Length; i++ )
			liteVersionEndShow[ i ].SetActive( false );
		
		for( int i = 0; i < worldObjects.Length; i++ )
		{	
				
			// Each world takes one of three looks: the current world (i + 1 == profile.world)
			// flashes with free text and guards, earlier worlds show their text with guards
			// hidden, and later worlds hide their button and keep guards.
			if( i + 1 == profile.world )
			{
					
				// With world3UpgradePoints[ 9 ] above zero, world index 3 is drawn like an earlier
				// world.
				if( i == 3 && profile.world3UpgradePoints[ 9 ] > 0 )
				{
					worldObjects[ i ].flash.SetActive( false );
					worldObjects[ i ].textButton.SetActive( true );
					worldObjects[ i ].freeText.SetActive( false );
					worldObjects[ i ].text.SetActive( true );
					worldObjects[ i ].gaurdsGroup.SetActive( false );
				}
				else if( appController.lite && profile.world0UpgradePoints[ 19 ] > 0 )
				{
					worldObjects[ i ].flash.SetActive( false );
					worldObjects[ i ].textButton.SetActive( true );
					worldObjects[ i ].freeText.SetActive( false );
					worldObjects[ i ].text.SetActive( true );
					worldObjects[ i ].gaurdsGroup.SetActive( false );
					
					for( int j = 0; j < liteVersionEndHide.Length; j++ )
						liteVersionEndHide[ j ].SetActive( false );

					for( int j = 0; j < liteVersionEndShow.Length; j++ )
						liteVersionEndShow[ j ].SetActive( true );
						
				}
				else
				{
					worldObjects[ i ].flash.SetActive( true );
					worldObjects[ i ].textButton.SetActive( true );
					worldObjects[ i ].freeText.SetActive( true );
					worldObjects[ i ].text.SetActive( false );
					worldObjects[ i ].gaurdsGroup.SetActive( true );
				}
			}
			else if( i + 1 < profile.world )
			{
				worldObjects[ i ].flash.SetActive( false );
				worldObjects[ i ].textButton.SetActive( true );
				worldObjects[ i ].freeText.SetActive( false );
				worldObjects[ i ].text.SetActive( true );
				worldObjects[ i ].gaurdsGroup.SetActive( false );
			}
			else if( i + 1 > profile.world )
			{
				worldObjects[ i ].flash.SetActive( false );
				worldObjects[ i ].textButton.SetActive( false );
				worldObjects[ i ].gaurdsGroup.SetActive( true );
			}
				
		}
	}
} 
