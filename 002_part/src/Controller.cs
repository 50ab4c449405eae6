using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controller : MonoBehaviour, PoolComponentListener, ISequenceInvokeHandler
{	
	
	public WeaponsConfig weaponsConfig;		// Los disparos
	public GameData gameData;					// Alienigenitas
	public LevelMenuData levelMenuData;		// Menus
	public SoundConfig soundConfig;				// Sonidos
	
	// Genera alienigenitas y combatientes
	private AppController appController;
	private ControllerState state;
	private LevelData levelData;												// Para guardar y cargar cosas
	private bool levelStart;													// Para controlar que el combatiente de comienzo a nivel de batalla 
																				// no disponga de aura o escudo de proteccion
	private PoolComponent poolComponent;
	private HeatSeekerHandler heatSeekerHandler;								// Espacio de colision de Heat Seeker
	
	// Generacion y manejo de oleadas
	private PRSeqXmlContext xmlReaderContext;
	private SequenceXmlReader sequenceXmlReader;
	private Sequencer waveSequencer;												// permite crear a los aliens
	private FighterInfo fighterInfo;						// Info del combatiente
	private bool buildingComposite;											// Para pausar Sequecer para crear aliens mientras dura la tortuga o barco mayor
	private NonOrderedArray alienInfos;										// Lista de enemigos creados
	private NonOrderedArray screenAlienInfos;								// Enemigos en pantalla
	private NonOrderedArray flareInfos;										// Lista de flares creados
	private NonOrderedArray screenFlareInfos;								// Flares en pantalla
	
	// Objetos de fondo
	private GameObject background;											// Fondo
	private GameObject musicAudioSource;									// Donde se almacena la música de ambientación. Como esta en un prefab no se puede instanciar desde
																				// otro objeto y darle el play
	// Control de fin de nivel
	private float finishLevelTime;											// Para cuando se acaba la oleada pase un poco antes de cargar el siguiente nivel
	
	// Menus
	private float originalCameraZ;											// Guardar posición z de la cámara para ponerlo correctámente
	
	// Efecto de transformacion
	private bool transformEffectPlayed;

	// Valores de vida y energia de combatientes y del actual
	private int energy;
	private int volLife;
	private int avexLife;
	private int sikornLife;
	private int destroyerLife;
	
	// Datos de combatientes disponibles en nivel de batalla
	private bool volAlive;
	private bool avexAlive;
	private bool sikornAlive;
	private bool destroyerAlive;
	private bool avexUnlocked;
	private bool sikornUnlocked;
	private bool destroyerUnlocked;
	private bool fighterUnlocked;
	
	// Botones
	private InfoComponent pauseButton;										// Boton de pausa
	private LocalAreaInfo pauseButtonLocalAreaInfo;
	private InfoComponent helpButton;										// Boton de ayuda
	private LocalAreaInfo helpButtonLocalAreaInfo;
	private float helpButtonOriginalZ;
	
	// HUD (score, lifes y energy)
	private NumberInfo score;											// Puntuaciones
	private VitalsInfo lifeAndEnergyBar;
	
	// Menus
	private PauseMenu pauseMenu;
	private HelpMenu helpMenu;
	private FinishLevelMenu finishLevelMenu;
	private LooseMenu looseMenu;
	private ExitMenu exitMenu;
	private TotalUpgradeMenu totalUpgradeMenu;
	private InfoComponent upgradeBackground;

	// Stands
	private GameObject bulletStand;											// Stand (bala y color)
	private GameObject laserStand;											// Stand (laser y color)
	private GameObject heatSeekerStand;										// Stand (heatSeeker y color)
	private GameObject specialStand;										// Stand (special y color)
	private LocalAreaInfo bulletStandLocalAreaInfo;							// Para saber si se toca la bala
	private LocalAreaInfo laserStandLocalAreaInfo;							// Para saber si se toca el laser
	private LocalAreaInfo heatSeekerStandLocalAreaInfo;						// Para saber si se toca el heatSeeker
	private LocalAreaInfo specialStandLocalAreaInfo;						// Para saber si se toca el special
	
	private GameObject bulletColorStand;									// Stand de color de la bala
	private StandColor bulletColor;
	private GameObject laserColorStand;										// Stand de color del laser
	private StandColor laserColor;
	private GameObject heatSeekerColorStand;								// Stand de color del heatSeeker
	private StandColor heatSeekerColor;
	private GameObject specialColorStand;									// Stand de color del special
	private StandColor specialColor;
	
	private ControlPosition laserStandWeaponPosition;						// Guardar posiciones Stands
	private ControlPosition heatSeekerStandWeaponPosition;
	private ControlPosition specialWeaponPosition;
	
	// Para cambiar combatiente
    private const string FIGHTER_DIED_ROUTINE = "fighterDiedRoutine";
    private const string SWITCH_FIGHTER_ROUTINE = "switchFighterRoutine";
	
	// Control de cambiar de combatiente en nivel de batalla
	private FighterStandInfo volStandInfo;									// Info del stand de Vol 105
	private FighterStandInfo avexStandInfo;									// Info del stand de Avex 241
	private FighterStandInfo sikornStandInfo;								// Info del stand de Sikorn 312
	private FighterStandInfo destroyerStandInfo;							// Info del stand de Destroyer 401
	private LocalAreaInfo volStandLocalAreaInfo;							// Para saber si se ha echo click en el stand de Vol105
	private LocalAreaInfo avexStandLocalAreaInfo;
	private LocalAreaInfo sikornStandLocalAreaInfo;
	private LocalAreaInfo destroyerStandLocalAreaInfo;
	
	// Para utilizar powerUps en nivel de batalla
	private const string USE_ENERGY_ROUTINE = "useEnergyRoutine";
	private const string USE_LIFE_ROUTINE = "useLifeRoutine";
	private const string USE_FLARE_ROUTINE = "useFlareRoutine";
	
	// Powerups
	private const float POWER_UP_TIME_OUT = 1f;

	// Powerups activos
	private InfoComponent flaresStandInfo;
	private InfoComponent bombStandInfo;
	private InfoComponent lifeStandInfo;
	private InfoComponent energyStandInfo;
	private InfoComponent rocketRainStandInfo;
	private InfoComponent plasmaBallsStandInfo;
	private LocalAreaInfo flaresStandLocalAreaInfo;
	private LocalAreaInfo bombStandLocalAreaInfo;
	private LocalAreaInfo lifeStandLocalAreaInfo;
	private LocalAreaInfo energyStandLocalAreaInfo;
	private LocalAreaInfo rocketRainStandLocalAreaInfo;
	private LocalAreaInfo plasmaBallsStandLocalAreaInfo;
	
	// Numero de powerups cogidos
	private int flares;														// Guarda el numero de cada tipo PowerUps
	private int bombs;
	private int lifes;
	private int energys;
	private int rocketRains;
	private int plasmaBalls;
	
	// Para Poder utilizar powerups (un powerup cada tantos segundos)
	private float flaresTimeOut;
	private float bombTimeOut;
	private float lifeTimeOut;
	private float energyTimeOut;
	private float rocketRainTimeOut;
	private float plasmaBallsTimeOut;
	
	// Este array cuenta con los stands de PowerUps que estan, se guardan por orden, si se coje todos los de cierto tipo a la vez se sacan de aqui, si se coje solo 1 ese se borra
	private PowerUP[] powerUpStands = new PowerUP[6];				
	
	// Igorar Input (se ignora el input mientras se hace transformaciones han empezado el nivel, ...
	private bool ignoreInput;														// Se ignora el input, 
	
	// Para apuntar en los móviles
	private bool fighterFingerDown;													// Para saber si el finger con el que se apunta se ha soltado
	private int fighterFingerId;													// Id del finger
	private Vector2 fighterInfoLastTarget = Vector2.zero;							// Ultima posicion donde se aunto, para volver a apuntar a un punto si se habia cambiado de combatiente
	
	// Video del juego que controla la CPU (Limites en los que se puede disparar, un poco menor que en los que se puede mover el combatiente
	private GameCameraComponent gameCameraComponent;

	// Límites de movimiento
	private float topLimit;
	private float bottomLimit;
	private float leftLimit;
	private float rightLimit;
	
	/// <summary>
	/// At 0 the movement limits equal the camera edges exactly.
	/// </summary>
	private const float LIMIT_OFFSET = 0f;

	// Limites donde cuenta que han salido de la pantalla	
	private const float MAX_OFFSET = 3f;
	private float topMaxLimit;
	private float bottomMaxLimit;
	private float leftMaxLimit;
	private float rightMaxLimit;
	
	public Controller ()
	{
	    state = ControllerState.START;
	    powerUpStands = new PowerUP[6];
	    fighterInfoLastTarget = Vector2.zero;
	}
	
	// Use this for initialization
	public virtual void Start ()
	{		
		state = ControllerState.START;
		appController = (AppController)FindObjectOfType(typeof(AppController));
		
		levelData = new LevelData();
		levelData.lite = appController.lite;
		
		// Saca altura y anchura de cámara y luego los límites de movimiento y disparo
		gameCameraComponent = (GameCameraComponent)FindObjectOfType(typeof(GameCameraComponent));
		gameCameraComponent.init();
		// The limits are symmetric around the origin. Half the frustum height or width gives top
		// and right, and their negatives give bottom and left.
		topLimit = gameCameraComponent.getFrustomHeight()/2 - LIMIT_OFFSET;
		bottomLimit = -topLimit + LIMIT_OFFSET;
		topMaxLimit = topLimit + MAX_OFFSET;
		bottomMaxLimit = bottomLimit - MAX_OFFSET;
		rightLimit = gameCameraComponent.getFrustomWidth()/2 - LIMIT_OFFSET;
		leftLimit = -rightLimit + LIMIT_OFFSET;
		rightMaxLimit = rightLimit + MAX_OFFSET;
		leftMaxLimit = leftLimit - MAX_OFFSET;
		
		// Pool
		poolComponent = PoolComponent.getPoolComponent();
		poolComponent.init();
		poolComponent.setController(this);
		
		// Control de heatSeekers
		heatSeekerHandler = new HeatSeekerHandler(this);
		// Listeners from a previous scene are removed first, so the pool notifies only this
		// controller's handlers.
		poolComponent.clearListeners();
		poolComponent.addListener(heatSeekerHandler);
		
		// Sequence Builder
		xmlReaderContext = new PRSeqXmlContext(poolComponent);
		sequenceXmlReader = new SequenceXmlReader(xmlReaderContext);
		sequenceXmlReader.setDelegateSequenceXmlReader(new CompositeSequenceXmlReader());	// Se le añaden los delagate que necesita, de
																						// momento solo se le añade uno que lee las reducciones de aliens que pueden
		
		// Collections
		alienInfos = new NonOrderedArray(50, 10);
		screenAlienInfos = new NonOrderedArray(50, 10);
		flareInfos = new NonOrderedArray(20, 10);
		screenFlareInfos = new NonOrderedArray(20, 10);
		
		// Registered after the lists exist, since created() and freed() write into them.
		poolComponent.addListener(this);
				
		// Inicializar actualizacion
		flaresTimeOut = 0;
		bombTimeOut = 0;
		lifeTimeOut = 0;
		energyTimeOut = 0;
		rocketRainTimeOut = 0;
		plasmaBallsTimeOut = 0;
		
		// reset() runs before the level scene is shown. It depends on the pool, the handler and
		// the lists built above.
		reset();						// Hacer reset del controlador
		
		appController.levelSceneStarted();			// Hacer visible el nivel
	}
	
	public virtual void  reset ()
	{
		if(fighterInfo != null)			// Free fighter
		{
			poolComponent.free(fighterInfo.gameObject);
			fighterInfo = null;
		}
		
		if(waveSequencer != null)
		{
			waveSequencer.clean();
			waveSequencer = null;
		}
		
		// Free HUD
		foreach(InfoComponent infoComponent in (InfoComponent[])FindObjectsOfType(typeof(InfoComponent))) 
		{		
			if(!(infoComponent as BackgroundInfo))							// Only free 1 background, right now 1 background for everything
				infoComponent.destroy();
		}
		
		// Borrar stands, con sus colores correspondientes
		removeHUDs();
		removeWeaponStands();
		removeFighterStands();
		
		// Para powerUpStand si hubiese
		removeBombStand();
		removeLifeStand();
		removeFlareStand();
		removeEnergyStand();
		removeRocketRainStand();
		removePlasmaBallsStand();
		
		// Reset powerups
		powerUpStands[0] = powerUpStands[1] = powerUpStands[2] = powerUpStands[3] = powerUpStands[4] = powerUpStands[5] = PowerUP.NONE;
		
		// Reset lists AND free their elements
		alienInfos.clear();
		screenAlienInfos.clear();
		flareInfos.clear();
		screenFlareInfos.clear();
		
		heatSeekerHandler.reset();
		
		// Free all remaining
		poolComponent.freeAll();
		
		// Igorar input
		fighterFingerDown = false;
		ignoreInput = false;
		
		// Reiniciar estats variables, nos ecesitan reset cada vez que se ejecute el menu principal
		finishLevelTime = 0;
		// Clearing buildingComposite here keeps the next wave from starting with its sequencer
		// paused.
		buildingComposite = false;
		
		// unload the resources unused so far
		Resources.UnloadUnusedAssets();
	}
		
	// Update is called once per frame
	public virtual void  Update ()
	{		
        if (state == ControllerState.PLAYING) updatePlaying();
	}
	
	// Controlar cuando se esta jugando
	public virtual void updatePlaying ()
	{
		// Cleared every frame, so at most one transformation sound plays per frame.
		transformEffectPlayed = false;
        PlatformInput platformInput = appController.platformInput;
		if(platformInput == PlatformInput.PC)
			processPcInput();
		else if(platformInput == PlatformInput.MOBILE)
			processMobileInput();
		
		// Crear oleadas
		if(!buildingComposite)	// Pausar secuencia para crear aliens mientras se dispara spacial de la tortuga o de los barcos
			waveSequencer.update(Time.deltaTime);
		
		updateWeaponStands();		
		updateTimeOuts();
		updateScreenAlienInfos();
		heatSeekerHandler.recompute();		// Heat seekers aim by the life that bullets, lasers, ... left
		updateScreenFlareInfos();
		
		// Acabar nivel y ganar cuando se han matado a todos los aliens creados y se ha acabado la secuencia de la oleada
		if(fighterInfo != null && waveSequencer.getState() == SequencerState.FINISHED)
		{
			TreasureInfo[] treasureInfos = FindObjectsOfType(typeof(TreasureInfo)) as TreasureInfo[];
			if(treasureInfos.Length == 0)
			{
				finishLevelTime += Time.deltaTime;
				if(finishLevelTime > 1)			// esperar un segundo despues de haberse acabado la oleada
					levelFinished();
			}
		}
	}
	
	// Pausar juego (Boton de pausa, boton de ayuda, botón de atras en móviles o cuando se acaba la oleada con éxito y se abre el menu de recompensas)
	public virtual void pause (ControllerState newState)
	{ 		
		// No se puede pausar si se estan visualizando algún menu (se puede ver mientras se esta el menu de recompensas o en los statics de animacion)
		if(!appController.areMenusActive())
			return;
				
		appController.resetMenuDelayTimeOut();	// Que al acabar un menu 1 frame no se pueda pausar el juego mientras se sale 
											// del menú de recompensas en la pantalla de selección de mundo
		
		state = newState;
		// Time.timeScale 0 freezes time-based motion, and setPaused also tells each InfoComponent
		// to stop.
		Time.timeScale = 0;

		//Objeto pausados, todos los InfoComponent (info de objeto), PAUSE
		foreach(InfoComponent infoComponent in (InfoComponent[])FindObjectsOfType(typeof(InfoComponent))) 									
			infoComponent.setPaused(true);
		
		// Guardar posicion original de la camara y hacer zoom
		originalCameraZ = gameCameraComponent.transform.position.z;
		// The camera is moved 280 units along z for the menu zoom. Its z is saved so
		// continuePlaying and mainmenu can put it back.
		Vector3 gameCameraComponentVector3 = gameCameraComponent.transform.position;
		gameCameraComponentVector3.z += 280;
		gameCameraComponent.transform.position = gameCameraComponentVector3;
		
		//Guardar posicion del boton de ayuda
		helpButtonOriginalZ = helpButton.transform.position.z;
		// The help button is pushed to z 135 so it stays in front of the paused scene, at the same
		// depth as the menus.
		Vector3 helpButtonVector3 = helpButton.transform.position;
		helpButtonVector3.z = 135;			// posicion valores maximos positivos en caso de superponerse objetos de distinto tipo, el de la derecha será el de más valor (el que tapa)
		helpButton.transform.position = helpButtonVector3;
		
		// Mostrar ventanas correspondientes si se ha pulsado pausa o volver atrás en móviles
		if(state == ControllerState.PAUSED)
		{
			pauseMenu = (PauseMenu)poolComponent.create(levelMenuData.pauseMenu).GetComponent(typeof(PauseMenu));
            pauseMenu.transform.position.Set(0, 0, 135);
            Vector3 pauseMenuVector3 = pauseMenu.transform.position;
            pauseMenuVector3.z = 135;
            pauseMenu.transform.position = pauseMenuVector3;
		}
		else if(state == ControllerState.CHECK_EXIT)
		{
			exitMenu = (ExitMenu)poolComponent.create(levelMenuData.exitMenu).GetComponent(typeof(ExitMenu));
			exitMenu.transform.position.Set(0, 0, 135);
            Vector3 exitMenuVector3 = exitMenu.transform.position;
            exitMenuVector3.z = 135;
            exitMenu.transform.position = exitMenuVector3;
		}
		else if(state == ControllerState.GAME_HELP)
		{
			// The help menu is loaded and instantiated directly rather than taken from the pool.
			// reset gets the prefab's InfoComponent as its template.
			GameObject helpMenu = (GameObject)Resources.Load(levelMenuData.helpMenu, typeof(GameObject));
			GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 0, 135), Quaternion.identity);
			this.helpMenu = (HelpMenu)helpMenuInstance.GetComponent(typeof(HelpMenu));
			this.helpMenu.reset((InfoComponent)helpMenu.GetComponent(typeof(InfoComponent)));
		}
		
		pauseMusic();
	}
	
	// Seguir jugando, cuando se da al boton de play se resume, cuando se sale al menu anterior desde juego también
	public virtual void continuePlaying()
	{		
		state = ControllerState.PLAYING;
		
		// Zoom normal y poner objetos a mover
		gameCameraComponent.transform.position = new Vector3(gameCameraComponent.transform.position.x, gameCameraComponent.transform.position.y, originalCameraZ);	
		helpButton.transform.position = new Vector3(helpButton.transform.position.x, helpButton.transform.position.y, helpButtonOriginalZ);
		// Time is restored before the objects are unpaused, so they resume with normal deltas.
		Time.timeScale = 1;
		
		foreach(InfoComponent infoComponent in (InfoComponent[])FindObjectsOfType(typeof(InfoComponent))) 		
			infoComponent.setPaused(false);
		
		// Destruir menu de pause o exit
		if(pauseMenu)
		{
			pauseMenu.destroy();
			pauseMenu = null;
		}
		else if(exitMenu)
		{
			exitMenu.destroy();
			exitMenu = null;
		}
		else if(helpMenu)
		{
			helpMenu.destroy();
			helpMenu = null;
		}
		
		unPauseMusic();
	}
	
	// Reiniciar nivel cuando se acaba la nave, (desde el menú de Loose)
	public virtual void restartLevel()
	{
		flares = 0;
		bombs = 0;
		lifes = 0;
		energys = 0;
		rocketRains = 0;
		plasmaBalls = 0;
		// A restart keeps the current world and level and clears all power-up counts. Passing
		// false makes loadNewWave reset energy.
		loadNewWave(levelData.world, levelData.level, false);
		
		if(looseMenu)
		{
			looseMenu.destroy();
			looseMenu = null;
		}	
	}
	
	// Ir al siguiente nivel o ir al validation screen de final de mundo
	public virtual void nextLevel()
	{
		//Si es el ultimo nivel de un mundo se vuelve al menu inicial y se muestra la pantalla de un personaje de ese mundo resolviendo el enigma
		if(levelData.level == ProfileData.getNumberOfLevels(levelData.world))
		{
			if(levelData.world == 4)		// last world
				appController.lastLevelToEndStory();
			else
				appController.worldEndAnimation(levelData.world);
		}
		else
		{
			loadNewWave(levelData.world, levelData.level+1, true);
			
			if(finishLevelMenu)
			{
				finishLevelMenu.destroy();
				finishLevelMenu = null;
			}
		}
	}
	
	// Ir al mainmenu desde pause (se tienen que reestablecer cosas a mano porque no se pasa por las pantallas de mundo ni nivel)
	public virtual void mainmenu ()
	{
		stopMusic();
		// The zoom is undone only in PAUSED. From other states the camera z is left as it is.
		if(state == ControllerState.PAUSED)
		{
			Vector3 gameCameraComponentVector3 = gameCameraComponent.transform.position;
			gameCameraComponentVector3.z = originalCameraZ;
			gameCameraComponent.transform.position = gameCameraComponentVector3;
		}		
		Time.timeScale = 1;
		foreach(InfoComponent infoComponent in (InfoComponent[])FindObjectsOfType(typeof(InfoComponent))) 		
			infoComponent.setPaused(false);
		appController.mainMenu();			// Ir a menu principal
	}
	
	// Ir al upgrade desde lose o finish
	public virtual void upgrade ()
	{		
		// The level background is removed while the upgrade screen is shown. backFromUpgrade adds
		// it back.
		clearBackground();
		// The finish or lose menu is hidden, not destroyed, so backFromUpgrade can show it again
		// and call init.
		if(state == ControllerState.LEVEL_FINISHED)
			finishLevelMenu.gameObject.SetActive(false);
		else if(state == ControllerState.FIGHTER_DIED)
			looseMenu.gameObject.SetActive(false);
		state = ControllerState.UPGRADE_SCREEN;
		
		upgradeBackground = (InfoComponent)poolComponent.create(levelMenuData.upgradeBackground).GetComponent(typeof(InfoComponent)); 
		totalUpgradeMenu = (TotalUpgradeMenu)poolComponent.create(levelMenuData.totalUpgradeMenu).GetComponent(typeof(TotalUpgradeMenu));
	}
	
	// Volver del upgrade
	public virtual void backFromUpgrade ()
	{
		if(totalUpgradeMenu)
		{
			upgradeBackground.destroy();
			upgradeBackground = null;
			totalUpgradeMenu.destroy();
			totalUpgradeMenu = null;
		}
		addBackground();
		// Whichever menu still exists decides which state the game returns to.
		if(finishLevelMenu)
		{
			finishLevelMenu.gameObject.SetActive(true);
			finishLevelMenu.init();
			state = ControllerState.LEVEL_FINISHED;
		}
		else if(looseMenu)
		{
			looseMenu.gameObject.SetActive(true);
			looseMenu.init();
			state = ControllerState.FIGHTER_DIED;
		}
	}
	
	// Añadir puntos, con un número
	public virtual void addUpgradePoints (int upgradePoints)
	{
		// The score shows upgrade points earned in this level only, since loadNewWave zeroes them.
		levelData.levelUpgradePoints = levelData.levelUpgradePoints + upgradePoints;
		score.setNumber(levelData.levelUpgradePoints, NumberAlign.LEFT, 0.9f, true, 4);
	}
	
	// Devolver controlador del espacio de colision de Heat Seeker, sus bolas lo comprueban antes de aumentar de tamaño (DEPRECATED)
	public virtual HeatSeekerHandler getHeatSeekerHandler()
	{
		return heatSeekerHandler;
	}
	
	// Devolver información del combatieente
	public virtual FighterInfo getFighterInfo()
	{
		return fighterInfo;
	}
	
	// Datos del jugador
	public virtual ProfileData getProfileData()
	{
		return appController.getProfileData();
	}
	
	// Datos del nivel
	public virtual LevelData getLevelData()
	{
		return levelData;
	}
	
	public virtual void setFighterUnlocked()
	{
		fighterUnlocked = true;
	}

	// Reducen el tiempo para poder utilizar otro powerup
	public virtual void updateTimeOuts ()
	{
		float deltaTime = Time.deltaTime;
		bombTimeOut -= deltaTime;
		flaresTimeOut -= deltaTime;
		lifeTimeOut -= deltaTime;
		energyTimeOut -= deltaTime;
		rocketRainTimeOut -= deltaTime;
		plasmaBallsTimeOut -= deltaTime;
	}
	
	// Modificar barra
	public virtual void updateFighterLifeDisplay (float life)
	{
		if(lifeAndEnergyBar)
			lifeAndEnergyBar.updateFighterLifeDisplay(life);
	}
	
	// Modificar barra
	public virtual void updateFighterEnergyDisplay (float energy)
	{
		if(lifeAndEnergyBar)
			lifeAndEnergyBar.updateFighterEnergyDisplay(energy);
	}
	
	// Terminar nivel: Finalizar controladores, mirar recompensas,
	public virtual void levelFinished ()
	{
		ProfileData profileData = getProfileData();// Se recuperan los datos de usuario, por si hubiera que actualizarlos
		stopMusic();
		playWinMusic();									          // Musica triunfal
		// Energy is saved before reset() frees the fighter. Because the next level passes true, it
		// carries into that level.
		energy = fighterInfo.getEnergy();				// Guardar energia restante
		state = ControllerState.LEVEL_FINISHED;			// Estado en el que termina el nivel
		
        // Update profile data
	     profileData.update(levelData);					
		
		reset();										// Limpiar cosas
		
		finishLevelMenu = (FinishLevelMenu)poolComponent.create(levelMenuData.finishLevelMenu).GetComponent(typeof(FinishLevelMenu));	// Se muestra menú de recompensas
        Vector3 finishLevelMenuvector3 = finishLevelMenu.transform.position;
        finishLevelMenuvector3.Set(0, 0, finishLevelMenu.transform.position.z);			

		// Si no se han desbloqueado aún los combatientes o lasers y heatSeekers se muestra en la pantalla de victoria el ayudante
		if(levelData.world == 1 && levelData.level <= 3)
			finishLevelMenu.displayHelp(true, 10f);
	}
	
	public virtual void fighterDied ()
	{
		if(fighterInfo != null)
		{
			// Energy is saved before the fighter is destroyed, so the next fighter starts with
			// what was left.
			energy = fighterInfo.getEnergy();
			FighterType type = fighterInfo.type;
			if(type == FighterType.Vol105)
			{
				volAlive = false;	
				// Only the Vol stand is null-checked, because it is created only when another
				// fighter is unlocked. The other stands exist whenever their fighter can be alive.
				if(volStandInfo)
					volStandInfo.disable();
			}
			else if(type == FighterType.Avex241)
			{
				avexAlive = false;
				avexStandInfo.disable();
			}
			else if(type == FighterType.Sikorn312)
			{
				sikornAlive = false;	
				sikornStandInfo.disable();
			}
			else if(type == FighterType.Destroyer401)
			{
				destroyerAlive = false;	
				destroyerStandInfo.disable();
			}
		
			fighterInfo.destroy();
			fighterInfo = null;
			
			// Si todavía queda otro constrincante disponible se elige en vez de acabar el juego
			if(destroyerAlive)
				switchFighter(FighterType.Destroyer401);
			else if(sikornAlive)
				switchFighter(FighterType.Sikorn312);
			else if(avexAlive)
				switchFighter(FighterType.Avex241);
			else if(volAlive)
				switchFighter(FighterType.Vol105);
			else	// Se acabo la oleada y no quedan combatientes disponibles, se muestra el menu de loose
				StartCoroutine(FIGHTER_DIED_ROUTINE);
		}
	}
		
	public virtual IEnumerator  fighterDiedRoutine ()
	{
		stopMusic();
		playLooseMusic();			// Musica de perdida
		// The lose music plays for 3 s before the lose menu opens. State changes only after that
		// wait.
		yield return new WaitForSeconds(3);			// espera para escuchar la musica
		
		state = ControllerState.FIGHTER_DIED;
		reset();		// limpiar cosas
		
		// Se muestra menú de recompensas
		looseMenu = (LooseMenu)poolComponent.create(levelMenuData.looseMenu).GetComponent(typeof(LooseMenu));
        Vector3 looseMenuVector3 = looseMenu.transform.position;
        looseMenuVector3.Set(0, 0, looseMenu.transform.position.z);
	}
	
	// Control de IA y creacion de colisionadores de heat seeker
	public virtual AppController getAppController()
	{ 
		return appController; 
	}
	
	// Control de la cámara del entorno (3D (modelos) o 2D (sprites))
	public virtual GameCameraComponent getGameCameraController()
	{ 
		return gameCameraComponent; 
	}
	
	// Nuevo nivel, cargar oleada
	public virtual void loadNewWave (int world, int wave, bool loadingNextLevel)
	{
		levelData.level = wave;
		levelData.world = world;
		// The previous best is read before play, so it can be compared with this level's points.
		levelData.levelUpgradePoints = 0;
		levelData.previousBestUpgradePoints = getProfileData().getLevelBestUpgradePoints(world, wave);
		
		addHUDs();
		addFighterStands();
		
		// Se pone a 0 en el mundo 4 las bombas, el rocket rain y las plasma Balls
		if(world == 4 && wave == ProfileData.W3_NUMBER_OF_LEVELS)
		{
			bombs = 0;
			rocketRains = 0;
			plasmaBalls = 0;
		}
		
		// add powerup stands that has been already collected so far
		if(lifes > 0)
			createLifeStand();
		if(energys > 0)
			createEnergyStand();
		if(bombs > 0)
			createBombStand();
		if(flares > 0)
			createFlareStand();
		if(rocketRains > 0)
			createRocketRainStand();
		if(plasmaBalls > 0)
			createPlasmaBallsStand();
		
		// Se carga el fichero XML con la descripcion de la oleada correspondiente		
		waveSequencer = loadWaveSequencer("World" + world + "/w" + world + "wave" + wave);
        
        // Build cache
        AlienCacherSequenceVisitor alienCacher = new AlienCacherSequenceVisitor();
        waveSequencer.visit(alienCacher);
        alienCacher.cacheObjects(poolComponent);
        
        // Recuperar info del jugador
		ProfileData profileData = getProfileData();
		
        // Abilities levels, vida y estados de los combatientes
        levelStart = true;	// primer combatiente
        // The profile levels index the life tables directly. A profile level beyond the table's
        // length throws.
        volLife = gameData.volLifeLevels[profileData.volLifeLevel];
        avexLife = gameData.avexLifeLevels[profileData.avexLifeLevel];
        sikornLife = gameData.sikornLifeLevels[profileData.sikornLifeLevel];
        destroyerLife = gameData.destroyerLifeLevels[profileData.destroyerLifeLevel];
        avexUnlocked = profileData.avexState == WeaponState.UNLOCKED;
		sikornUnlocked = profileData.sikornState == WeaponState.UNLOCKED;
		destroyerUnlocked = profileData.destroyerState == WeaponState.UNLOCKED;
        // A fighter sold in the upgrade shop (locked again) is not alive in the level.
        volAlive = true;
        avexAlive = avexUnlocked;
        sikornAlive = sikornUnlocked;
        destroyerAlive = destroyerUnlocked;
        
        // Energy resets only on a restart or a fresh start. Moving to the next level keeps the
        // energy left over from levelFinished. Only world 1, wave 1 starts from the upgraded
        // energy level; any other restart starts at 0.
        if(!loadingNextLevel)			// Empieza el mundo y nivel 0
        {
        
            if(world == 1 && wave == 1)
            	energy = gameData.energyLevels[profileData.getEnergyLevel()];	// Se anade la energia desbloqueada en el upgrade (primera vez nada, luego de 100 a 150 y finalmente 150 a 200)
    		else
      	      	energy = 0;
        }
        
        // El ultimo combatiente disponible, que sera el más potente, será el que el jugador coja para empezar la oleada
       	if(destroyerUnlocked)
        	switchFighter(FighterType.Destroyer401);
        else if(sikornUnlocked)
        	switchFighter(FighterType.Sikorn312);
        else if(avexUnlocked)
        	switchFighter(FighterType.Avex241);
        else
        	switchFighter(FighterType.Vol105);
        
        // Terminar inicialización de nivel
        state = ControllerState.PLAYING;
        addBackground();
		playMusic();
		
		// Si se ha desbloqueado algún combatiente en el upgrade se mostrará en el siguiente nivel una pantalla mostrando como cambiar de combatiente con sus teclas correspondientes
		if(fighterUnlocked)
		{
			fighterUnlocked = false;
			if(avexUnlocked || sikornUnlocked || destroyerUnlocked)
				fightersHelp();
		}
	}

	// Cargar oleada segun el fichero xml y abrir glogbos
	public virtual Sequencer loadWaveSequencer (string path)
	{	
		// Se abre el fichero indicado y se carga a un SequenceInfoSet
		SequenceInfoSet sequenceInfoSet = sequenceXmlReader.read(path);
		SequenceBuilder builder = new SequenceBuilder(new SequenceContext(),
			sequenceInfoSet.templateSequenceInfos, sequenceInfoSet.sequenceInfos);
		// Slots 3 and 4 both hold this controller, which serves both game events and method
		// invocations from sequence units.
		builder.setContextObject(FrameworkConstants.POOL_COMPONENT_INDEX, poolComponent);
		builder.setContextObject(FrameworkConstants.BUILDER_DELEGATE_INDEX, new CompositeSequenceBuilder());	// se generan los patrones compuestos
		builder.setContextObject(FrameworkConstants.CONTROLLER_INDEX, this);								// Controller para control de Game Event (ayudantes, etc...)
		builder.setContextObject(FrameworkConstants.INVOKE_HANDLER_INDEX, this);								// Controller para control de invocaciones a metodos en SequenceUnits
		return builder.build();	// Se montan las oleadas que hay en el SequenceInfoSet
	}
	
	// Se añade el fondo (esperar a que se haya cargado el fichero xml de la wave aunque fuese en paralelo)
	public virtual void addBackground ()
	{
		string backgroundPath = null;
		int world = levelData.world;
		if(world == 1)
			backgroundPath = appController.worlds[0].background;
		else if(world == 2)
			backgroundPath = appController.worlds[1].background;
		else if(world == 3)
			backgroundPath = appController.worlds[2].background;
		else if(world == 4)
			backgroundPath = appController.worlds[3].background;
		
		if(!string.IsNullOrEmpty(backgroundPath))
			if(!background || !background.name.Equals(backgroundPath))
			{
				clearBackground();
				background = (GameObject)Resources.Load(backgroundPath, typeof(GameObject));
            	background = (GameObject)Instantiate(background, new Vector3(0, 0, 140), Quaternion.identity);
				((StretchInfoComponent)background.GetComponent(typeof(StretchInfoComponent))).stretch();
			}
	}
	
	// Devolver a limpiar el fondo
	public virtual void clearBackground ()
	{
		if(background != null)
		{
			Destroy(background);
			background = null;
		}
	}
	
	// Tocar musica
	public virtual void playMusic ()
	{
        if(appController.isMusicOn())		// Si el usuario tiene music off no se toca
        {		
			// Paramos music de win y fracaso
			soundConfig.winMusic.Stop();
			soundConfig.looseMusic.Stop();
			
			string musicPath = null;
			
			int world = levelData.world;
			if(world == 1)
				musicPath = appController.worlds[0].music;
			else if(world == 2)
				musicPath = appController.worlds[1].music;
			else if(world == 3)
				musicPath = appController.worlds[2].music;
			else if(world == 4)
				if(levelData.level == ProfileData.W3_NUMBER_OF_LEVELS)	// last wave
					musicPath = appController.quenaMusic;
				else
					musicPath = appController.worlds[3].music;
			
			if(!string.IsNullOrEmpty(musicPath))
			{
				// The running track is stopped and destroyed before a new one is instantiated, so
				// only one music object exists at a time.
				stopMusic();	// Parar musica que se estuviera tocando
				musicAudioSource = (GameObject)Resources.Load(musicPath, typeof(GameObject));
	            musicAudioSource = (GameObject)Instantiate(musicAudioSource, new Vector3(0, 0, 0), Quaternion.identity);		
				musicAudioSource.GetComponent<AudioSource>().Play();
			}
		}
	}
	
	public virtual void unPauseMusic ()
	{
		// Music resumes only if it is switched on, so turning music off while paused keeps it
		// silent.
		if(musicAudioSource && !musicAudioSource.GetComponent<AudioSource>().isPlaying && appController.isMusicOn())
			musicAudioSource.GetComponent<AudioSource>().Play();
	}
	
	public virtual void pauseMusic ()
	{
		if(musicAudioSource && musicAudioSource.GetComponent<AudioSource>().isPlaying)
			musicAudioSource.GetComponent<AudioSource>().Pause();
	}
	
	public virtual void stopMusic ()
	{
		if(musicAudioSource)
		{
			musicAudioSource.GetComponent<AudioSource>().Stop();
			Destroy(musicAudioSource);
			musicAudioSource = null;
		}
		// The low-life loop is stopped along with the music, so it does not carry over into menus
		// or the next wave.
		soundConfig.lowLifeEffect.Stop();			// Parar musica lowLife pase un cambio de wave o un game over
	}
	
	// Play Win Music (se escucha antes de ir al menú de rcompensas)
	public virtual void playWinMusic ()
	{
		if(appController.isMusicOn())
			soundConfig.winMusic.Play();		
	}
	
	// Play Loose Music (se escucha antes de ir al menú de Loose)
	public virtual void playLooseMusic ()
	{
		if(appController.isMusicOn())
			soundConfig.looseMusic.Play();
	}
	
	// Efecto de sonido de bala
	public virtual void playBulletEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.bulletEffect.Play();
	}
	
	// Efecto de sonido de laser
	public virtual void playLaserEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.laserEffect.Play();
	}
	
	// Efecto de sonido de Heat Seeker
	public virtual void playHeatSeekerEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.heatSeekerEffect.Play();
	}
	
	// Efecto de sonido de arma especial (se llama al crearse las plasma balls por el Special, el sonido para los rockets sonara cuando choque con un enemigo
	public virtual void playSpecialEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.specialEffect.Play();
	}
	
	// Efecto de sonido de lanzamiento de los rockets de el Special de Destroyer 401
	public virtual void playDestoryerSmallRocketLaunchEffect()
	{
		if(appController.isEffectsOn())
			soundConfig.destoryerSmallRocketLaunch.Play();
	}
	
	// Efecto de sonido del Special de Sikorn 312
	public virtual void playSikornSpecialExplosionEffect()
	{
		if(appController.isEffectsOn())
			soundConfig.sikornSpecialExplosionEffect.Play();
	}
	
	// Efecto de sonido de nuevo Power UP
	public virtual void playPowerUpTakenEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.powerUpTakenEffect.Play();
	}
	
	// Efecto de bomba (tres sonidos)
	public virtual void playBombEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.bombEffect.Play();
	}
	
	// Rocket Rain Sound
	public virtual void playRocketRainEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.rocketRainEffect.Play();
	}
	
	// Plasma Sound
	public virtual void playPlasmaBallEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.plasmaBallEffect.Play();
	}
	
	// Flares Sound
	public virtual void playFlareEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.flareEffect.Play();
	}
	
	// Lifes y energy Sound
	public virtual void playVitalEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.vitalEffect.Play();
	}
	
	// Efecto de sonido de choque de bala o rayos contra un alienigena
	public virtual void playAlienExplosionEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.alienExplosion.Play();
	}
	
	// Efecto de sonido de okoazo un alien y un combatiente y la explosión consecuente
	public virtual void playFighterExplosionEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.fighterExplosion.Play();
	}
	
	// Efecto de sonido de low life del combatiente y combatiente explotando porque se le ha acabado la vida
	public virtual void playLowLifeEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.lowLifeEffect.Play();
	}
	
	// Efecto del cofre que sale, cuando esta a altura conveniente
	public virtual void playTressureEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.tressureEffect.Play();
	}
	
	// Efecto al cambiar tipo bala, laser o heatSeeker y efecto de especial
	public virtual void playSwipeEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.swipeEffect.Play();
	}
	
	// Efecto de sonido al comprar cada item en el upgrade
	public virtual void playUpgradeEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.upgradeEffect.Play();
	}
	
	// Claxon cuando el jugador se acerque a los límites altos del combatiente
	public virtual void playHornEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.horn.Play();
	}
	
	public virtual void playStartUpEffect ()
	{
		if(appController.isEffectsOn())
			soundConfig.startUp.Play();
	}

	public virtual void playS1Effect ()
	{
		// These four share one flag that resets each frame, so only the first of them called in a
		// frame plays.
		if(!transformEffectPlayed && appController.isEffectsOn())
		{
			transformEffectPlayed = true;
			soundConfig.short1.Play();
		}
	}

	public virtual void playS2Effect ()
	{
		if(!transformEffectPlayed && appController.isEffectsOn())
		{
			transformEffectPlayed = true;
			soundConfig.short2.Play();
		}
	}
	
	public virtual void playL1Effect ()
	{
		if(!transformEffectPlayed && appController.isEffectsOn())
		{
			transformEffectPlayed = true;
			soundConfig.long1.Play();
		}
	}

	public virtual void playL2Effect ()
	{
		if(!transformEffectPlayed && appController.isEffectsOn())
		{
			transformEffectPlayed = true;
			soundConfig.long2.Play();
		}
	}

	// Para ver si un objeto esta dentro de la pantalla o fuera de la pantalla, se utiliza para los flares y al controlar si los enemigos están dentro para hacer light image horizontal
	public virtual bool checkCompletelyOutSideScreen (InfoComponent infoComponent)
	{
		Vector3 position = infoComponent.transform.position;
		
		// The extended limits sit MAX_OFFSET (3) outside the view. Example: a half-height of 20
		// makes the top limit 23. An object counts as gone only past that margin.
		if(position.y > topMaxLimit || position.y < bottomMaxLimit || position.x < leftMaxLimit || position.x > rightMaxLimit)
			return true;
		else
			return false;
	}
	
	// Para ver si un objeto esta dentro de la pantalla o fuera de la pantalla
	public virtual bool checkCompletelyOutSideScreen (Transform objTransform)
	{
		Vector3 position = objTransform.position;

		if(position.y > topMaxLimit || position.y < bottomMaxLimit || position.x < leftMaxLimit || position.x > rightMaxLimit)
			return true;
		else
			return false;
	}
	
	// Para ver si un objeto esta fuera de la pantalla, se utiliza para los flares y al controlar si los enemigos están dentro para hacer light image horizontal
	public virtual bool checkOutSideScreen (InfoComponent infoComponent)
	{
		Vector3 position = infoComponent.transform.position;

		// This uses the plain view edges, so an object counts as outside as soon as it crosses the
		// visible border.
		if(position.y > topLimit || position.y < bottomLimit || position.x < leftLimit || position.x > rightLimit)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// Devolver los limites del video de la camara del juego: ALTO, BAJO, IZQUIERDO y DERECHO
	public virtual float getTopLimit ()
	{
		return topLimit;
	}
	
	public virtual float getBottomLimit ()
	{ 
		return bottomLimit; 
	}

	public virtual float getLeftLimit ()
	{
		return leftLimit;
	}

	public virtual float getRightLimit ()
	{
		return rightLimit;
	}

	// Añadir botones de pausa y help
	public virtual void addHUDs ()
	{
		// Botones
		pauseButton = (InfoComponent)poolComponent.create(weaponsConfig.pauseButton).GetComponent(typeof(InfoComponent));
		pauseButton.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.pauseButtonPosition, pauseButton.transform.position.z);
		pauseButtonLocalAreaInfo = (LocalAreaInfo)pauseButton.GetComponent(typeof(LocalAreaInfo));
		
		helpButton = (InfoComponent)poolComponent.create(weaponsConfig.helpButton).GetComponent(typeof(InfoComponent));
		helpButton.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.helpButtonPosition, helpButton.transform.position.z);
		helpButtonLocalAreaInfo = (LocalAreaInfo)helpButton.GetComponent(typeof(LocalAreaInfo));
		
		// Barra de energia
		lifeAndEnergyBar = (VitalsInfo)poolComponent.create(weaponsConfig.lifeAndEnergyBar).GetComponent(typeof(VitalsInfo));
		lifeAndEnergyBar.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.lifeAndEnergyBarPosition, lifeAndEnergyBar.transform.position.z);
		
		// Barra y etiquetas de puntuación del nivel
		score = (NumberInfo)poolComponent.create(gameData.score.gameObject).GetComponent(typeof(NumberInfo));							
		score.transform.position = gameCameraComponent.getControlPositionVector(gameData.scorePosition, -100);
		score.setNumber(levelData.levelUpgradePoints, NumberAlign.LEFT, 0.9f, true, 4);
	}
	
	// Borrar botones de pausa y help
	public virtual void removeHUDs ()
	{
		// Score
		if(score != null)
		{
			score.destroy();
			score = null;
		}
		
		// Botones
		pauseButtonLocalAreaInfo = null;
		if(pauseButton != null)
		{
			pauseButton.destroy();
			pauseButton = null;
		}
		helpButtonLocalAreaInfo = null;
		if(helpButton != null)
		{
			helpButton.destroy();
			helpButton = null;
		}
		
		// Barra de Energia
		if(lifeAndEnergyBar != null)
		{
			lifeAndEnergyBar.destroy();
			lifeAndEnergyBar = null;
		}
	}
	
	// Para añadir y quitar cosas a powerUps
	public virtual int getFreePowerUpStandIndex (PowerUP powerUp)
	{
		// The first free slot is taken and claimed in one step. When all 6 slots are full it
		// returns -1, and callers use that value as an array index without checking.
		for(int i = 0; i < powerUpStands.Length; i++)
		{
			if(powerUpStands[i] == PowerUP.NONE)
			{
				powerUpStands[i] = powerUp;
				return i;
			}
		}
		return -1;
	}
	
	public virtual void freePowerUpStand (PowerUP powerUp)
	{
		// Only the first matching slot is cleared. Each type holds at most one slot while its
		// stand exists.
		for(int i = 0; i < powerUpStands.Length; i++)
		{
			if(powerUpStands[i] == powerUp)
			{
				powerUpStands[i] = PowerUP.NONE;
				break;
			}	
		}
	}
	
	// Añadir una Bomba
	public virtual void addBomb ()
	{
		playPowerUpTakenEffect();
		
		bombs++;
		// The stand is created only on the transition from 0 to 1. Later pickups only raise the
		// count.
		if(bombs == 1)
			createBombStand();
	}
	
	// Usar Bomba
	public virtual void useBomb ()
	{
		// Bomb, rocket rain and plasma balls are refused while a composite is being built. Flares,
		// life and energy are not.
		if(!buildingComposite && bombTimeOut <= 0)
		{
			playBombEffect();
			BombInfo bombInfo = (BombInfo)poolComponent.create(weaponsConfig.bomb).GetComponent(typeof(BombInfo));
			bombInfo.init(fighterInfo.transform.position);
			bombTimeOut = POWER_UP_TIME_OUT;
			bombs--;
			if(bombs == 0)
				removeBombStand();
		}
	}
	
	// Crear powerUP en su stand
	public virtual void createBombStand ()
	{
		bombStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.bombStand).GetComponent(typeof(InfoComponent));
		bombStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.BOMB)], bombStandInfo.transform.position.z);
		bombStandLocalAreaInfo = (LocalAreaInfo)bombStandInfo.GetComponent(typeof(LocalAreaInfo));
	}
	
	// Borrar stand de powerUp
	public virtual void removeBombStand ()
	{
		bombStandLocalAreaInfo = null;
		if(bombStandInfo != null)
		{
			freePowerUpStand(PowerUP.BOMB);
			bombStandInfo.destroy();
			bombStandInfo = null;
		}
	}

	// Añadir un rocket rain
	public virtual void addRocketRain ()
	{
		playPowerUpTakenEffect();

		rocketRains++;
		if(rocketRains == 1)
			createRocketRainStand();
	}
	
	// Usar Rocket rain
	public virtual void useRocketRain ()
	{
		if(!buildingComposite && rocketRainTimeOut <= 0)
		{
			poolComponent.create(weaponsConfig.rocketRainLauncher);
			rocketRainTimeOut = POWER_UP_TIME_OUT;
			rocketRains--;
			if(rocketRains == 0)
				removeRocketRainStand();
		}
	}

	// Crear powerUP en su stand
	public virtual void createRocketRainStand ()
	{
		rocketRainStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.rocketRainStand).GetComponent(typeof(InfoComponent));
		rocketRainStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.ROCKET_RAIN)], rocketRainStandInfo.transform.position.z);
		rocketRainStandLocalAreaInfo = (LocalAreaInfo)rocketRainStandInfo.GetComponent(typeof(LocalAreaInfo));
	}
	
	// Borrar stand de powerUp
	public virtual void removeRocketRainStand ()
	{
		rocketRainStandLocalAreaInfo = null;
		if(rocketRainStandInfo != null)
		{
			freePowerUpStand(PowerUP.ROCKET_RAIN);
			rocketRainStandInfo.destroy();
			rocketRainStandInfo = null;
		}
	}
	
	// Añadir un plasma ball
	public virtual void addPlasmaBalls ()
	{
		playPowerUpTakenEffect();
		
		plasmaBalls++;
		if(plasmaBalls == 1)
			createPlasmaBallsStand();
	}
	
	// Usar Plasma balls
	public virtual void usePlasmaBalls ()
	{
		if(!buildingComposite && plasmaBallsTimeOut <= 0)
		{
			poolComponent.create(weaponsConfig.plasmaBallsLauncher);
			plasmaBallsTimeOut = POWER_UP_TIME_OUT;
			plasmaBalls--;
			if(plasmaBalls == 0)
				removePlasmaBallsStand();
		}
	}
	
	// Crear powerUP en su stand
	public virtual void createPlasmaBallsStand ()
	{
		plasmaBallsStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.plasmaBallsStand).GetComponent(typeof(InfoComponent));
		plasmaBallsStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.PLASMA_BALLS)], plasmaBallsStandInfo.transform.position.z);
		plasmaBallsStandLocalAreaInfo = (LocalAreaInfo)plasmaBallsStandInfo.GetComponent(typeof(LocalAreaInfo));
	}
	
	// Borrar stand de powerUp
	public virtual void removePlasmaBallsStand ()
	{
		plasmaBallsStandLocalAreaInfo = null;
		if(plasmaBallsStandInfo != null)
		{
			freePowerUpStand(PowerUP.PLASMA_BALLS);
			plasmaBallsStandInfo.destroy();
			plasmaBallsStandInfo = null;
		}
	}

	// Añadir un Flare
	public virtual void addFlare ()
	{	
		playPowerUpTakenEffect();
		// Each flare pickup adds 3 uses. The stand guard below stops a second stand being created
		// while one already exists.
		flares += 3;
		createFlareStand();
	}
	
	// Usar el Flare, 3 flares por tanda
	public virtual void useFlare ()
	{
		if(flaresTimeOut <= 0)
		{
			playFlareEffect();
			StartCoroutine(USE_FLARE_ROUTINE);
			flaresTimeOut = POWER_UP_TIME_OUT;
			flares--;
			if(flares == 0)
				removeFlareStand();
		}
	}
	
	// Crear powerUP en su stand
	public virtual void createFlareStand ()
	{
		// Unlike the other stands this one is guarded, because addFlare calls it on every pickup.
		if(!flaresStandInfo)
		{
			flaresStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.flaresStand).GetComponent(typeof(InfoComponent));
			flaresStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.FLARES)], flaresStandInfo.transform.position.z);
			flaresStandLocalAreaInfo = (LocalAreaInfo)flaresStandInfo.GetComponent(typeof(LocalAreaInfo));
		}
	}
	
	// Borrar stand de powerUp
	public virtual void removeFlareStand ()
	{
		flaresStandLocalAreaInfo = null;
		if(flaresStandInfo != null)
		{
			freePowerUpStand(PowerUP.FLARES);
			flaresStandInfo.destroy();
			flaresStandInfo = null;
		}
	}
	
	// Corrutina para lanzar los flares
	public virtual IEnumerator useFlareRoutine ()
	{
		// Each step launches two flares, one from each direction table, then waits. The second
		// table must be at least as long as the first. If the fighter is gone a step is skipped
		// with no wait.
		for(var i = 0; i < weaponsConfig.flareDirections1.Length; i++)
		{			
			if(fighterInfo)
			{
				((FlareInfo)poolComponent.create(weaponsConfig.flare).GetComponent(typeof(FlareInfo))).init(fighterInfo, weaponsConfig.flareDirections1[i]);
				((FlareInfo)poolComponent.create(weaponsConfig.flare).GetComponent(typeof(FlareInfo))).init(fighterInfo, weaponsConfig.flareDirections2[i]);
				yield return new WaitForSeconds(weaponsConfig.flareWaitTime);
			}
		}
	}
	
	// Añadir un Life
	public virtual void addLife ()
	{
		playPowerUpTakenEffect();
		lifes++;
		if(lifes == 1)
			createLifeStand();
	}
	
	// Usar Life
	public virtual void useLife ()
	{	
		if(lifeTimeOut <= 0)
		{
			playVitalEffect();
			StartCoroutine(USE_LIFE_ROUTINE);
			lifeTimeOut = POWER_UP_TIME_OUT;
			lifes--;
			if(lifes == 0)
				removeLifeStand();
		}
	}
	
	// Life automático vía tortuga
	public virtual bool checkLifePowerUp (int damage)
	{
		// This is the automatic use of a stored life. It returns true only when one was spent, and
		// it sets the same cooldown as a manual use, so a manual use cannot follow within
		// POWER_UP_TIME_OUT.
		if(lifes > 0)
		{
			playVitalEffect();
			lifeTimeOut = POWER_UP_TIME_OUT;
			lifes--;
			if(lifes == 0)
				removeLifeStand();
			
			// Arreglar para que solo tenga damage vida maxima teniendo en cuenta el damage recien recibido
			int maxLife = fighterInfo.getMaxLife();
			// The life added is the maximum less the damage just taken. Example: max 200 and
			// damage 30 add 170, so after the hit is applied the fighter ends at most at full life
			// minus that hit.
			fighterInfo.addLife(maxLife - damage);
			return true;
		}
		else
			return false;
	}
	
	// Crear powerUP en su stand
	public virtual void createLifeStand ()
	{
		lifeStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.lifeStand).GetComponent(typeof(InfoComponent));
		lifeStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.LIFE)], lifeStandInfo.transform.position.z);
		lifeStandLocalAreaInfo = (LocalAreaInfo)lifeStandInfo.GetComponent(typeof(LocalAreaInfo));
	}

	// Borrar stand de powerUp
	public virtual void removeLifeStand ()
	{
		lifeStandLocalAreaInfo = null;
		if(lifeStandInfo != null)
		{
			freePowerUpStand(PowerUP.LIFE);
			lifeStandInfo.destroy();
			lifeStandInfo = null;
		}
	}
	
	// Corrutina para incrementar vida
	public virtual IEnumerator useLifeRoutine()
	{
		int life = fighterInfo.getLife();
		int maxLife = fighterInfo.getMaxLife();
		// Life is restored in steps of 20 every 0.1 s. Example: a gap of 55 adds 20, then 20, then
		// the last 15 with no wait. The loop stops early if the fighter is destroyed or switched
		// out, because fighterInfo is then null or another ship.
		FighterInfo fighter = fighterInfo;
		int lifeToAdd = maxLife - life;
		while(fighterInfo && fighterInfo == fighter && lifeToAdd > 0)
		{
			if(lifeToAdd > 20)
			{
				lifeToAdd -= 20;
				fighterInfo.addLife(20);
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				fighterInfo.addLife(lifeToAdd);
				lifeToAdd = 0;
			}
		}
	}
	
	// Añadir un energy
	public virtual void addEnergy ()
	{
		playPowerUpTakenEffect();
		energys++;
		if(energys == 1)
			createEnergyStand();
	}
	
	// Usar Energy
	public virtual void useEnergy ()
	{		
		if(energyTimeOut <= 0)
		{
			playVitalEffect();
			StartCoroutine(USE_ENERGY_ROUTINE);
			energyTimeOut = POWER_UP_TIME_OUT;
			energys--;
			if(energys == 0)
				removeEnergyStand();
		}
	}
	
	// Crear powerUP en su stand
	public virtual void createEnergyStand ()
	{
		energyStandInfo = (InfoComponent)poolComponent.create(weaponsConfig.energyStand).GetComponent(typeof(InfoComponent));
		energyStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.powerupsStandPosition[getFreePowerUpStandIndex(PowerUP.ENERGY)], energyStandInfo.transform.position.z);
		energyStandLocalAreaInfo = (LocalAreaInfo)energyStandInfo.GetComponent(typeof(LocalAreaInfo));
	}
	
	// Borrar stand de powerUp
	public virtual void removeEnergyStand ()
	{
		energyStandLocalAreaInfo = null;
		if(energyStandInfo != null)
		{
			freePowerUpStand(PowerUP.ENERGY);
			energyStandInfo.destroy();
			energyStandInfo = null;
		}
	}
	
	// Corrutina para incrementar energia
	public virtual IEnumerator useEnergyRoutine()
	{
		int energy = fighterInfo.getEnergy();
		int maxEnergy = fighterInfo.getMaxEnergy();
		// This works the same way as the life routine: steps of 20 every 0.1 s, and the last step
		// adds only the remainder. The gap is measured once at the start, so energy spent during
		// the refill is not topped up again.
		int energyToAdd = maxEnergy - energy;
		while(fighterInfo && energyToAdd > 0)
		{
			if(energyToAdd > 20)
			{
				energyToAdd -= 20;
				fighterInfo.addEnergy(20);
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				fighterInfo.addEnergy(energyToAdd);
				energyToAdd = 0;
			}
		}
	}
	
	// Cambiar combatiente
	public virtual void switchFighter (FighterType newFighterType)
	{
		// Asking for the fighter already in play is a no-op, so stands and life are not reset.
		if(fighterInfo != null && fighterInfo.type == newFighterType)	// Nothing to do
			return;
		
		StartCoroutine(SWITCH_FIGHTER_ROUTINE, newFighterType);
	}
	
	public virtual IEnumerator switchFighterRoutine (FighterType newFighterType)
	{
		// ignoreInput blocks every weapon, power-up and fighter change until the routine reaches
		// its end. A second switch started meanwhile would run in parallel.
		ignoreInput = true;		// No se puede clicar en nada mientras ocurre esto
		
		Vector3 position = Vector3.zero;	// posicion por defecto si no hay ninguna nave activa al principio
		Vector3 currentPosition;
		
		// Mover nave activa del todo arriba
		if(fighterInfo != null)
		{
			fighterInfo.setActiveInGame(false);
			position = fighterInfo.transform.position;	//Para colocalo al centro luego
			// The outgoing ship is sent to (0, -25). The routine polls every 0.1 s until it is
			// within 1 unit, since the squared distance is below 1 with z ignored. The new ship is
			// then made and flies back to the point the old one left.
			Vector3 target = new Vector3(0, -25, 0);
			fighterInfo.updateTarget(0, -25);

            while (true)
			{
                currentPosition = fighterInfo.transform.position - target;
                currentPosition.z = 0;
				if(currentPosition.sqrMagnitude < 1)	// 1 = Epsilon
					break;
				yield return new WaitForSeconds(0.1f);
			}
		}		
		else
		{
			// With no current fighter the new ship flies to the last aim point. At level start
			// that is (0,0) or the last touch.
			position.x = fighterInfoLastTarget.x;
			position.y = fighterInfoLastTarget.y;
		}
		
		// Añadir escudo al combatiente inicial
		bool addFighterShield = true;
		// Only the first fighter of a level spawns without a shield. levelStart is cleared here,
		// so every later spawn from this routine that has no current fighter gets the shield.
		if(levelStart)
		{
			levelStart = false;
			addFighterShield = false;
		}
		
		int life = 0;
		
		removeWeaponStands();
		
		// Free old fighter and store info
		if(fighterInfo != null)
		{
			// A voluntary switch never grants a shield. Only a respawn after a death, when
			// fighterInfo is already null, does.
			addFighterShield = false;
			FighterType fighterType = fighterInfo.type;
			if(fighterType == FighterType.Vol105)
				volLife = fighterInfo.getLife();
			else if(fighterType == FighterType.Avex241)
				avexLife = fighterInfo.getLife();
			else if(fighterType == FighterType.Sikorn312)
				sikornLife = fighterInfo.getLife();
			else if(fighterType == FighterType.Destroyer401)
				destroyerLife = fighterInfo.getLife();
			// Energy is shared across fighters. The outgoing ship's energy carries over to the
			// incoming one, while each fighter keeps its own life value.
			energy = fighterInfo.getEnergy();
		
			poolComponent.free(fighterInfo.gameObject);
			fighterInfo = null;
		}
		
		// Create new fighter
		if(newFighterType == FighterType.Vol105)
			life = volLife;
		else if(newFighterType == FighterType.Avex241)
			life = avexLife;
		else if(newFighterType == FighterType.Sikorn312)
			life = sikornLife;
		else if(newFighterType == FighterType.Destroyer401)
			life = destroyerLife;
		
		// The pool key is the enum name, so prefab names must match the FighterType member names
		// exactly.
		fighterInfo = (FighterInfo)poolComponent.create(newFighterType.ToString()).GetComponent(typeof(FighterInfo));
		fighterInfo.init(getProfileData(), life, energy);
		
		Vector3 vector3 = fighterInfo.transform.position;
		vector3.x = 0;
		fighterInfo.transform.position = vector3;
		
		Vector3 vector31 = fighterInfo.transform.position;
		vector31.y = -25;
		fighterInfo.transform.position = vector31;

		fighterInfo.setBuildingComposite(buildingComposite);
		if(addFighterShield)
			fighterInfo.addShield();
		
		updateFighterStand();
		addWeaponStands();
		
		if(lifeAndEnergyBar)
			lifeAndEnergyBar.switchFighter(fighterInfo.type);
		updateFighterLifeDisplay(fighterInfo.getLifePercentage());
		updateFighterEnergyDisplay(fighterInfo.getEnergyPercentage());
		
		// Input stays ignored and the ship stays inactive until it reaches the spawn point. Only
		// then is the last aimed target restored.
		fighterInfo.setActiveInGame(false);
		fighterInfo.updateTarget(position.x, position.y);
        while (true)
        {
            currentPosition = fighterInfo.transform.position - position;
            currentPosition.z = 0;
            if (currentPosition.sqrMagnitude < 1) // 1 = Epsilon
                break;
            yield return new WaitForSeconds(0.1f);
        }
		
		fighterInfo.setActiveInGame(true);
		ignoreInput = false;
		fighterInfo.updateTarget(fighterInfoLastTarget.x, fighterInfoLastTarget.y);
	}
	
	// Añadir Info de los combatientes disponibles
	public virtual void addFighterStands ()
	{
		ProfileData profileData = getProfileData();
		
		// Stands appear only when at least one fighter besides Vol is unlocked. With Vol alone
		// there is no stand and nothing to switch to.
		if(profileData.avexState == WeaponState.UNLOCKED || profileData.sikornState == WeaponState.UNLOCKED || profileData.destroyerState == WeaponState.UNLOCKED)
		{
			volStandInfo = (FighterStandInfo)poolComponent.create(weaponsConfig.volStand).GetComponent(typeof(FighterStandInfo));
			volStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.fighter1Stand, volStandInfo.transform.position.z);
			volStandLocalAreaInfo = (LocalAreaInfo)volStandInfo.GetComponent(typeof(LocalAreaInfo));
		
			if(profileData.avexState == WeaponState.UNLOCKED)			// Avex
			{
				avexStandInfo = (FighterStandInfo)poolComponent.create(weaponsConfig.avexStand).GetComponent(typeof(FighterStandInfo));
				avexStandInfo.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.fighter2Stand, avexStandInfo.transform.position.z);
				avexStandLocalAreaInfo = (LocalAreaInfo)avexStandInfo.GetComponent(typeof(LocalAreaInfo));
			}
		
			if(profileData.sikornState == WeaponState.UNLOCKED)			// Sikorn
			{
				sikornStandInfo = (FighterStandInfo)poolComponent.create(weaponsConfig.sikornStand).GetComponent(typeof(FighterStandInfo));
				// Stands pack left with no gaps. Sikorn takes slot 3 if Avex is shown, otherwise
				// slot 2. Destroyer takes slot 2, 3 or 4 depending on how many of the others are
				// present.
				ControlPosition sikornPosition = (avexStandInfo != null) ? weaponsConfig.fighter3Stand : weaponsConfig.fighter2Stand;
				sikornStandInfo.transform.position = gameCameraComponent.getControlPositionVector(sikornPosition, sikornStandInfo.transform.position.z);
				sikornStandLocalAreaInfo = (LocalAreaInfo)sikornStandInfo.GetComponent(typeof(LocalAreaInfo));
			}
			
			if(profileData.destroyerState == WeaponState.UNLOCKED)	  	// Destroyer
			{
				destroyerStandInfo = (FighterStandInfo)poolComponent.create(weaponsConfig.destroyerStand).GetComponent(typeof(FighterStandInfo));
				ControlPosition destroyerPosition = (avexStandInfo != null) ? ((sikornStandInfo != null) ? weaponsConfig.fighter4Stand : weaponsConfig.fighter3Stand) : ((sikornStandInfo != null) ? weaponsConfig.fighter3Stand : weaponsConfig.fighter2Stand);
				destroyerStandInfo.transform.position = gameCameraComponent.getControlPositionVector(destroyerPosition, destroyerStandInfo.transform.position.z);
				destroyerStandLocalAreaInfo = (LocalAreaInfo)destroyerStandInfo.GetComponent(typeof(LocalAreaInfo));
			}
		}
	}
	
	// Borrar stands de los combatientes disponibles
	public virtual void removeFighterStands ()
	{
		volStandLocalAreaInfo = null;
		avexStandLocalAreaInfo = null;
		sikornStandLocalAreaInfo = null;
		destroyerStandLocalAreaInfo = null;
		
		if(volStandInfo)
		{
			volStandInfo.destroy();
			volStandInfo = null;
		}
		if(avexStandInfo)
		{
			avexStandInfo.destroy();
			avexStandInfo = null;
		}
		if(sikornStandInfo)
		{
			sikornStandInfo.destroy();
			sikornStandInfo = null;
		}
		if(destroyerStandInfo)
		{
			destroyerStandInfo.destroy();
			destroyerStandInfo = null;
		}
	}
	
	// Actualiza que combatiente esta seleccionado
	public virtual void updateFighterStand ()
	{
		if(fighterInfo)
		{
			FighterType fighterType = fighterInfo.type;
			if(fighterType == FighterType.Vol105)
			{
				if(volStandInfo)
					volStandInfo.updateSelected(true);
				if(avexStandInfo)
					avexStandInfo.updateSelected(false);
				if(sikornStandInfo)
					sikornStandInfo.updateSelected(false);
				if(destroyerStandInfo)
					destroyerStandInfo.updateSelected(false);
			}
			else if(fighterType == FighterType.Avex241)
			{
				if(volStandInfo)
					volStandInfo.updateSelected(false);
				if(avexStandInfo)
					avexStandInfo.updateSelected(true);
				if(sikornStandInfo)
					sikornStandInfo.updateSelected(false);
				if(destroyerStandInfo)
					destroyerStandInfo.updateSelected(false);
			}
			else if(fighterType == FighterType.Sikorn312)
			{
				if(volStandInfo)
					volStandInfo.updateSelected(false);
				if(avexStandInfo)
					avexStandInfo.updateSelected(false);
				if(sikornStandInfo)
					sikornStandInfo.updateSelected(true);
				if(destroyerStandInfo)
					destroyerStandInfo.updateSelected(false);
			}
			else if(fighterType == FighterType.Destroyer401)
			{
				if(volStandInfo)
					volStandInfo.updateSelected(false);
				if(avexStandInfo)
					avexStandInfo.updateSelected(false);
				if(sikornStandInfo)
					sikornStandInfo.updateSelected(false);
				if(destroyerStandInfo)
					destroyerStandInfo.updateSelected(true);
			}
		}
	}
	
	// Destruir stands de las armas y los colores de los combatientes disponibles
	public virtual void removeWeaponStands ()
	{
		// Local area info
		bulletStandLocalAreaInfo = null;
		laserStandLocalAreaInfo = null;
		heatSeekerStandLocalAreaInfo = null;
		specialStandLocalAreaInfo = null;
	
		// Weapon
		if(bulletStand != null)
		{
			poolComponent.free(bulletStand);
			bulletStand = null;
		}

		if(laserStand != null)
		{
			poolComponent.free(laserStand);
			laserStand = null;
		}

		if(heatSeekerStand != null)
		{
			poolComponent.free(heatSeekerStand);
			heatSeekerStand = null;
		}
		
		if(specialStand != null)
		{
			poolComponent.free(specialStand);
			specialStand = null;
		}
		
		// Colors
		if(bulletColorStand != null)
		{
			poolComponent.free(bulletColorStand);
			bulletColorStand = null;
		}

		if(laserColorStand != null)
		{
			poolComponent.free(laserColorStand);
			laserColorStand = null;
		}

		if(heatSeekerColorStand != null)
		{
			poolComponent.free(heatSeekerColorStand);
			heatSeekerColorStand = null;
		}
		
		if(specialColorStand != null)
		{
			poolComponent.free(specialColorStand);
			specialColorStand = null;
		}
	}
	
	// Añadir stands de armas  segun cada combatiente
	public virtual void addWeaponStands ()
	{
		ProfileData profileData = getProfileData();
		FighterType fighterType = fighterInfo.type;
		
		if(fighterType == FighterType.Vol105)
		{
			bulletStand = poolComponent.create(weaponsConfig.volBulletStand);
			specialStand = poolComponent.create(weaponsConfig.volSpecialStand);
			if(profileData.volLaserState == WeaponState.UNLOCKED)
				laserStand = poolComponent.create(weaponsConfig.volLaserStand);
			if(profileData.volHeatSeekerState == WeaponState.UNLOCKED)
				heatSeekerStand = poolComponent.create(weaponsConfig.volHeatSeekerStand);
		}
		else if(fighterType == FighterType.Avex241)
		{
			bulletStand = poolComponent.create(weaponsConfig.avexBulletStand);
			specialStand = poolComponent.create(weaponsConfig.avexSpecialStand);
			if(profileData.avexLaserState == WeaponState.UNLOCKED)
				laserStand = poolComponent.create(weaponsConfig.avexLaserStand);
			if(profileData.avexHeatSeekerState == WeaponState.UNLOCKED)
				heatSeekerStand = poolComponent.create(weaponsConfig.avexHeatSeekerStand);
		}
		else if(fighterType == FighterType.Sikorn312)
		{
			bulletStand = poolComponent.create(weaponsConfig.sikornBulletStand);
			specialStand = poolComponent.create(weaponsConfig.sikornSpecialStand);
			if(profileData.sikornLaserState == WeaponState.UNLOCKED)
				laserStand = poolComponent.create(weaponsConfig.sikornLaserStand);
			if(profileData.sikornHeatSeekerState == WeaponState.UNLOCKED)
				heatSeekerStand = poolComponent.create(weaponsConfig.sikornHeatSeekerStand);
		}
		else if(fighterType == FighterType.Destroyer401)
		{
			bulletStand = poolComponent.create(weaponsConfig.destroyerBulletStand);
			specialStand = poolComponent.create(weaponsConfig.destroyerSpecialStand);
			if(profileData.destroyerLaserState == WeaponState.UNLOCKED)
				laserStand = poolComponent.create(weaponsConfig.destroyerLaserStand);
			if(profileData.destroyerHeatSeekerState == WeaponState.UNLOCKED)
				heatSeekerStand = poolComponent.create(weaponsConfig.destroyerHeatSeekerStand);
		}
		
		bulletStand.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.weapon1Position, bulletStand.transform.position.z);
		bulletColor = StandColor.GREEN;
		bulletColorStand = createColorStand(bulletColor, weaponsConfig.weapon1Position);
		bulletStandLocalAreaInfo = (LocalAreaInfo)bulletStand.GetComponent(typeof(LocalAreaInfo));

		if(laserStand != null)
		{
			laserStandWeaponPosition = weaponsConfig.weapon2Position;
			laserStand.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.weapon2Position, laserStand.transform.position.z);
			laserStandLocalAreaInfo = (LocalAreaInfo)laserStand.GetComponent(typeof(LocalAreaInfo));
			laserColor = StandColor.GREY;
			laserColorStand = createColorStand(laserColor, weaponsConfig.weapon2Position);
		}
		else
			laserStandWeaponPosition = null;
		
		if(heatSeekerStand != null)
		{
			// The weapon stands also pack left. The bullet is always in slot 1, laser and heat
			// seeker follow if unlocked, and the special takes the next free slot, from 2 to 4.
			heatSeekerStandWeaponPosition = (laserStand != null) ? weaponsConfig.weapon3Position : weaponsConfig.weapon2Position;
			heatSeekerStand.transform.position = gameCameraComponent.getControlPositionVector(heatSeekerStandWeaponPosition, heatSeekerStand.transform.position.z);
			heatSeekerStandLocalAreaInfo = (LocalAreaInfo)heatSeekerStand.GetComponent(typeof(LocalAreaInfo));
			heatSeekerColor = StandColor.GREY;
			heatSeekerColorStand = createColorStand(heatSeekerColor, heatSeekerStandWeaponPosition);
		}
		else
			heatSeekerStandWeaponPosition = null;
		
		specialWeaponPosition = (laserStand != null) ? ((heatSeekerStand != null) ? weaponsConfig.weapon4Position : weaponsConfig.weapon3Position) : ((heatSeekerStand != null) ? weaponsConfig.weapon3Position : weaponsConfig.weapon2Position);
		specialStand.transform.position = gameCameraComponent.getControlPositionVector(specialWeaponPosition, specialStand.transform.position.z);
		specialStandLocalAreaInfo = (LocalAreaInfo)specialStand.GetComponent(typeof(LocalAreaInfo));
		specialColor = StandColor.GREY;
		specialColorStand = createColorStand(specialColor, specialWeaponPosition);
	}
	
	// Muestra colores en los respectivos stands si se puede o no utilizar cada arma
	public virtual void updateWeaponStands ()
	{
		if(fighterInfo == null)
			return;
		
		int energy = fighterInfo.getEnergy();
		ActiveWeapon activeWeapon = fighterInfo.getActiveWeapon();
		if(activeWeapon == ActiveWeapon.BULLET)
		{
			// In each state the active weapon is green. An unlocked weapon the current energy can
			// afford is red; one it cannot afford, or one that is locked, is grey. Bullet is never
			// grey.
			updateStandColors(StandColor.GREEN, (laserStand != null) ? (energy <= fighterInfo.laserEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, (heatSeekerStand != null) ? (energy <= fighterInfo.heatSeekerEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, (energy <= fighterInfo.specialEnergy) ? StandColor.GREY : StandColor.RED);
		}
		else if(activeWeapon == ActiveWeapon.LASER)
		{
			updateStandColors(StandColor.RED, StandColor.GREEN, (heatSeekerStand != null) ? (energy <= fighterInfo.heatSeekerEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, (energy <= fighterInfo.specialEnergy) ? StandColor.GREY : StandColor.RED);
		}
		else if(activeWeapon == ActiveWeapon.HEAT_SEEKER)
		{
			updateStandColors(StandColor.RED, (laserStand != null) ? (energy <= fighterInfo.laserEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, StandColor.GREEN, (energy <= fighterInfo.specialEnergy) ? StandColor.GREY : StandColor.RED);
		}
		else if(activeWeapon == ActiveWeapon.SPECIAL)
		{
			updateStandColors(StandColor.RED, (laserStand != null) ? (energy <= fighterInfo.laserEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, (heatSeekerStand != null) ? (energy <= fighterInfo.heatSeekerEnergy ? StandColor.GREY : StandColor.RED) : StandColor.GREY, StandColor.GREEN);
		}
	}
	
	private void updateStandColors (StandColor bulletNewColor, StandColor laserNewColor, StandColor heatSeekerNewColor, StandColor specialNewColor)
	{
		// bullet color
		if(bulletColor != bulletNewColor)
		{	
			poolComponent.free(bulletColorStand);
			bulletColor = bulletNewColor;
			bulletColorStand = createColorStand(bulletColor, weaponsConfig.weapon1Position);
		}
		
		// laser color
		if(laserStand != null && laserColor != laserNewColor)
		{	
			poolComponent.free(laserColorStand);
			laserColor = laserNewColor;
			laserColorStand = createColorStand(laserColor, laserStandWeaponPosition);
		}
		
		// heatSeeker color
		if(heatSeekerStand != null && heatSeekerColor != heatSeekerNewColor)
		{	
			poolComponent.free(heatSeekerColorStand);
			heatSeekerColor = heatSeekerNewColor;
			heatSeekerColorStand = createColorStand(heatSeekerColor, heatSeekerStandWeaponPosition);
		}
		
		// special color
		if(specialColor != specialNewColor)
		{	
			poolComponent.free(specialColorStand);
			specialColor = specialNewColor;
			specialColorStand = createColorStand(specialColor, specialWeaponPosition);
		}
	}
	
	// Crear stand de color segun arma
	private GameObject createColorStand (StandColor standColor, ControlPosition cp)
	{
		// An unknown colour returns null, which the callers then free and store.
		GameObject gameObject = null;
		
		if(standColor == StandColor.RED)
		{
			gameObject = poolComponent.create(weaponsConfig.redStand);
			gameObject.transform.position = gameCameraComponent.getControlPositionVector(cp, gameObject.transform.position.z);
		}
		else if(standColor == StandColor.GREEN)
		{
			gameObject = poolComponent.create(weaponsConfig.greenStand);
			gameObject.transform.position = gameCameraComponent.getControlPositionVector(cp, gameObject.transform.position.z);
		}
		else if(standColor == StandColor.GREY)
		{
			gameObject = poolComponent.create(weaponsConfig.greyStand);
			gameObject.transform.position = gameCameraComponent.getControlPositionVector(cp, gameObject.transform.position.z);
		}

		return gameObject;
	}
	
	// Control de controladores PC
	private void  processPcInput ()
	{
		// PC input moves the ship every frame toward the mouse, offset upward by the fighter's
		// vertical offset.
		if(!ignoreInput && fighterInfo)
		{
			// Mover combatiente
			Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			fighterInfo.updateTarget(target.x, target.y + fighterInfo.verticalLimitOffset);
			
			// Teclas para cambiar arma y combatiente
		    if(Input.GetKeyUp(KeyCode.A))
		    {
		        if(fighterInfo.switchWeapon(ActiveWeapon.BULLET))
		            updateWeaponStands();
		    }
		    else if(Input.GetKeyUp(KeyCode.S))
		    {
		        if(laserStand != null)
		        {
		            if(fighterInfo.switchWeapon(ActiveWeapon.LASER))
		                updateWeaponStands();
		        }
		    }
		    else if(Input.GetKeyUp(KeyCode.D))
		    {
		        if(heatSeekerStand != null)
		        {
		            if(fighterInfo.switchWeapon(ActiveWeapon.HEAT_SEEKER))
		                updateWeaponStands();
		        }
		    }
		    else if(Input.GetKeyUp(KeyCode.F))
		    {
		        if(fighterInfo.switchWeapon(ActiveWeapon.SPECIAL))
		            updateWeaponStands();
		    }
		    else if(Input.GetKeyUp(KeyCode.Q))
		    {
				if(volStandInfo && volAlive)
					switchFighter(FighterType.Vol105);
		    }
			else if(avexStandInfo != null && Input.GetKeyUp(KeyCode.W))
		    {
				if(avexStandInfo && avexAlive)
					switchFighter(FighterType.Avex241);
		    }
			else if(sikornStandInfo != null && Input.GetKeyUp(KeyCode.E))
		    {
				if(sikornStandInfo && sikornAlive)
					switchFighter(FighterType.Sikorn312);
		    }
			else if(destroyerStandInfo != null && Input.GetKeyUp(KeyCode.R))
		    {
				if(destroyerStandInfo && destroyerAlive)
					switchFighter(FighterType.Destroyer401);
		    }
		    else if(Input.GetKeyUp(KeyCode.Z))
		    {
		        // Z uses a single offensive power-up in the order bomb, rocket rain, plasma balls.
		        // Only the first that has a stand fires.
		        if(bombStandInfo != null)
		            useBomb();
		        else if(rocketRainStandInfo != null)
		            useRocketRain();
				else if(plasmaBallsStandInfo != null)
		            usePlasmaBalls();
		    }
		    else if(Input.GetKeyUp(KeyCode.X))
		    {
		        if(flaresStandInfo != null)
		            useFlare();
		    }
		    else if(Input.GetKeyUp(KeyCode.C))
		    {
		        if(lifeStandInfo != null)
		            useLife();
		    }
		    else if(Input.GetKeyUp(KeyCode.V))
		    {
		        if(energyStandInfo != null)
		            useEnergy();
		    }
			else if(Input.GetKeyUp(KeyCode.P))
			{
				pause(ControllerState.PAUSED);
			}
			else if(Input.GetKeyUp(KeyCode.H))
			{
				pause(ControllerState.GAME_HELP);
			}
			else if(Input.GetKeyUp(KeyCode.Escape))
			{
				pause(ControllerState.CHECK_EXIT);
			}
		}
	}

    // Control de contoladores MOBILE
    public virtual void processMobileInput ()
    {
        Touch[] touches = Input.touches;
        int touchCount = Input.touchCount;
        for(int i = 0; i < touchCount; i++)
        {
            Touch touch = touches[i];
            Vector3 touchWorld = new Vector3(touch.position.x, touch.position.y, 0);
            touchWorld = Camera.main.ScreenToWorldPoint(touchWorld);
            
            // MOVE FIGHTER
            if(touch.phase == TouchPhase.Began)        			// El dedo se ha posado, mover el combatiente, excepto si es click en los botones o para cambiar opciones
            {
				// A touch that hits a control is consumed and never steers. Only one finger steers
				// at a time, tracked by fingerId until that finger lifts.
				if(!checkControlInput(touch, touchWorld) && !fighterFingerDown)
				{
	                fighterFingerDown = true;
	                fighterFingerId = touch.fingerId;
	                // The target is stored even while input is ignored, so switchFighterRoutine
	                // can aim at it when it finishes.
	                fighterInfoLastTarget.Set(touchWorld.x, getModifiedTouchWorldY(touchWorld.y));
	                if(!ignoreInput && fighterInfo)
						fighterInfo.updateTarget(fighterInfoLastTarget.x, fighterInfoLastTarget.y);
				}
            }
            else if(touch.phase == TouchPhase.Moved)		// Se desplaza el dedo, mover combatiente
            {
                if(fighterFingerDown && fighterFingerId == touch.fingerId)
                {
	                fighterInfoLastTarget.Set(touchWorld.x, getModifiedTouchWorldY(touchWorld.y));
	                if(!ignoreInput && fighterInfo)
                 	  	fighterInfo.updateTarget(fighterInfoLastTarget.x, fighterInfoLastTarget.y);
                }
            }
            else if(touch.phase == TouchPhase.Ended)		// Se quita el dedo
			{
                if(fighterFingerDown && fighterFingerId == touch.fingerId)
                    fighterFingerDown = false;
			}
        }
               
        // ir al menu
        if(Input.GetKeyUp(KeyCode.Escape))
        	pause(ControllerState.CHECK_EXIT);
    }
	
	// Devuelve la posicion Y tocada con un offsets
	private float getModifiedTouchWorldY (float touchWorldY)
	{
		if(fighterInfo)
		{			
			// The target is lifted above the finger by the fighter's own vertical offset plus the
			// configured finger offset, so the finger does not cover the ship.
			float offset = fighterInfo.verticalLimitOffset + gameData.fingerOffset;
			// When the touch sits so low that 20 plus its y falls below the full offset, the
			// offset shrinks to exactly that sum, so the target y becomes 2 * touchY + 20.
			// Example: offset 6 and touch y -17 give diff 3, so the offset becomes 3 and the
			// target is -14 rather than -11.
			float diff = 20 + touchWorldY;
			if(diff < offset)
				offset -= offset - diff;
			return offset + touchWorldY;
		}
		else
			return touchWorldY;
	}
	
	// Control de input (click) en móviles
	private bool checkControlInput (Touch touch, Vector3 touchWorld)
	{
		// Tocado botón de disparo de bala, laser, especial o heatSeekers
		if(bulletStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput && fighterInfo.switchWeapon(ActiveWeapon.BULLET))
               	updateWeaponStands();
			return true;
		}
   		else if(laserStandLocalAreaInfo != null && laserStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput && fighterInfo.switchWeapon(ActiveWeapon.LASER))
               	updateWeaponStands();
			return true;
		}
   		else if(heatSeekerStandLocalAreaInfo != null && heatSeekerStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput && fighterInfo.switchWeapon(ActiveWeapon.HEAT_SEEKER))
               	updateWeaponStands();
			return true;
		}
   		else if(specialStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput && fighterInfo.switchWeapon(ActiveWeapon.SPECIAL))
               	updateWeaponStands();
			return true;
		}
		// Tocado powerUps
		else if(bombStandLocalAreaInfo != null && bombStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				useBomb();
			return true;
		}
		else if(rocketRainStandLocalAreaInfo != null && rocketRainStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				useRocketRain();
			return true;
		}
		else if(plasmaBallsStandLocalAreaInfo != null && plasmaBallsStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				usePlasmaBalls();
			return true;
		}
		else if(lifeStandLocalAreaInfo != null && lifeStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				useLife();
			return true;
		}
		else if(energyStandLocalAreaInfo != null && energyStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				useEnergy();
			return true;
		}
		else if(flaresStandLocalAreaInfo != null && flaresStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput)
				useFlare();
			return true;
		}
		// Tocados stands de combatientes
		else if(volStandLocalAreaInfo != null && volStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput && volAlive)
				switchFighter(FighterType.Vol105);
			return true;
		}
		else if(avexStandLocalAreaInfo != null && avexStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput && avexAlive)
				switchFighter(FighterType.Avex241);
			return true;
		}
		else if(sikornStandLocalAreaInfo != null && sikornStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput && sikornAlive)
				switchFighter(FighterType.Sikorn312);
			return true;
		}
		else if(destroyerStandLocalAreaInfo != null && destroyerStandLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
		{
			if(!ignoreInput && destroyerAlive)
				switchFighter(FighterType.Destroyer401);
			return true;
		}
		// Tocado botones pausa y ayuda
		else if(pauseButtonLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput)
				pause(ControllerState.PAUSED);
			return true;
		}
   		else if(helpButtonLocalAreaInfo.pointInArea(touchWorld.x, touchWorld.y))
   		{
			if(!ignoreInput)
				pause(ControllerState.GAME_HELP);
			return true;
		}
		else
			return false;
	}

	public virtual void created (InfoComponent info)
	{
		// Pool callbacks keep only aliens and flares in the lists. Other pooled objects are
		// ignored.
		AlienInfo alienInfo = info as AlienInfo;
		if(alienInfo)
			alienInfos.add(alienInfo);
		else
		{
			FlareInfo flareInfo = info as FlareInfo;
			if(flareInfo)
				flareInfos.add(flareInfo);
		}
	}
	
	public virtual void freed (InfoComponent info)
	{
		AlienInfo alienInfo = info as AlienInfo;
		if(alienInfo)
			alienInfos.remove(alienInfo);
		else
		{
			FlareInfo flareInfo = info as FlareInfo;
			if(flareInfo)
			{
				flareInfos.remove(flareInfo);
			}
		}
	}
	
	// Actualizar aliens que estan en pantalla
	private void updateScreenAlienInfos ()
	{
		// Rebuilt from scratch every frame, so callers must not keep the returned array across
		// frames.
		screenAlienInfos.clear();
		int size = alienInfos.getSize();
		if(size > 0)
		{
			AlienInfo info = null;
			for(int i = 0; i < size; i++)
			{
				info = alienInfos.getElement(i) as AlienInfo;
				// Aliens stay listed while within the 3-unit margin outside the view. Flares below
				// use the tighter visible edges.
				if(!checkCompletelyOutSideScreen(info))			// Solo es true cuando una alien esta fuera del todo
					screenAlienInfos.add(info);
			}
		}
	}
	
	public virtual NonOrderedArray getScreenAlienInfos ()
	{ 
		return screenAlienInfos; 
	}

	// Actualizar flares que estan en pantalla
	private void updateScreenFlareInfos ()
	{
		screenFlareInfos.clear();
		int size = flareInfos.getSize();
		if(size > 0)
		{
			FlareInfo info = null;
			for(int i = 0; i < size; i++)
			{
				info = flareInfos.getElement(i) as FlareInfo;
				if(!checkOutSideScreen(info))
					screenFlareInfos.add(info);
			}
		}
	}

	public virtual NonOrderedArray getScreenFlareInfos ()
	{
		return screenFlareInfos;
	}
	
	// Para pausar Sequecer para crear aliens mientras dura la tortuga o barco mayor
	public virtual void setBuildingComposite (bool buildingCompositeState)
	{
		buildingComposite = buildingCompositeState;
		
		// Actualizar aliens que estan en pantalla (mientras buildingComposite esta a true no se busca a los enemigos que colisionan con las cosas protectoras)
		int size = alienInfos.getSize();
		if(size > 0)
		{
			AlienInfo info = null;
			for(int i = 0; i < size; i++)
			{
				info = alienInfos.getElement(i) as AlienInfo;
				info.setFreezed(buildingComposite);
			}
		}
		
		if(fighterInfo)
			fighterInfo.setBuildingComposite(buildingComposite);
	}
	
	// Invocar dos cosas cuando sale el especial de la tortuga y de los barcos
	public virtual void invoke (string methodName, SequenceUnit sequenceUnit)
	{
		// Sequence units name a method on this object, such as "energyHelp", and SendMessage calls
		// it by that name with the unit.
		gameObject.SendMessage(methodName, sequenceUnit);
	}
	
	// Ayudante: Especial del combatiente
	public virtual void specialWeaponHelp (SequenceUnit sequenceUnit)
	{
	}
	
	// Ayuante: Cofre al recojer aliens
	public virtual void tressureHelp (SequenceUnit sequenceUnit)
	{
        Transform treasureRedInstanceTransform = null;
        // Three paused red treasures are spread across x -5, 0 and 5 at y 9.5 for the treasure
        // hint. The level cannot end while they exist.
        treasureRedInstanceTransform = poolComponent.create("Red_Treasure").transform;
        treasureRedInstanceTransform.position = new Vector3(-5, 9.5f, treasureRedInstanceTransform.position.z);
		((TreasureInfo)treasureRedInstanceTransform.gameObject.GetComponent(typeof(TreasureInfo))).setPaused(true);
		
		treasureRedInstanceTransform = poolComponent.create("Red_Treasure").transform;
        treasureRedInstanceTransform.position = new Vector3(0, 9.5f, treasureRedInstanceTransform.position.z);
		((TreasureInfo)treasureRedInstanceTransform.gameObject.GetComponent(typeof(TreasureInfo))).setPaused(true);
		
		treasureRedInstanceTransform = poolComponent.create("Red_Treasure").transform;
        treasureRedInstanceTransform.position = new Vector3(5, 9.5f, treasureRedInstanceTransform.position.z);
		((TreasureInfo)treasureRedInstanceTransform.gameObject.GetComponent(typeof(TreasureInfo))).setPaused(true);
		
		GameObject helpMenu = (GameObject)Resources.Load("Help/TreasureHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 13, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}
	
	// Ayudante: Energy
	public virtual void energyHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/EnergyHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Bomb
	public virtual void bombHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/BombHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}
	
	// Ayudante: Rocket Rain
	public virtual void rocketRainHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/RocketRainHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Plasma Balls
	public virtual void plasmaBallsHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/plasmaBallsHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Flares
	public virtual void flareHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/FlareHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Vida
	public virtual void lifeHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/LifeHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 10, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}
	
	// Ayudante: PowerUps
	public virtual void powerUpHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/PowerUpHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(-1f, -14.5f, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Armas
	public virtual void weaponHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/WeaponHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, -16, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}

	// Ayudante: Vida y Energia
	public virtual void vitalsHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/VitalsHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 0, -105), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
		// These hints are placed at z -105 and then moved onto the HUD element they describe.
		helpMenuInstance.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.lifeAndEnergyBarPosition, helpMenuInstance.transform.position.z);
	}
	
	// Ayudante: Menu ayuda
	public virtual void menuHelp (SequenceUnit sequenceUnit)
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/MenuHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, 0, -105), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
		helpMenuInstance.transform.position = gameCameraComponent.getControlPositionVector(weaponsConfig.helpButtonPosition, helpMenuInstance.transform.position.z);
	}

	// Ayudante: Cambio combatientes
	public virtual void fightersHelp ()
	{
		GameObject helpMenu = (GameObject)Resources.Load("Help/FightersHelp", typeof(GameObject));
		GameObject helpMenuInstance = (GameObject)Instantiate(helpMenu, new Vector3(0, -13, 125), Quaternion.identity);
		((HelpTextInfo)helpMenuInstance.GetComponent(typeof(HelpTextInfo))).reset((HelpTextInfo)helpMenu.GetComponent(typeof(HelpTextInfo)));
	}
}
