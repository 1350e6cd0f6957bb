/*
 * Runs a lobby map scene: on first load it creates persistent background music and registers the
 * map sound effects, then in Start it builds the map's stars and pill markers from the current
 * star index. The value of myId picks the per-section pill table, the star setup path and whether
 * the wave sound loops in Update. Each star's BoxButton reports its index back to this object, and
 * BoxButtonPressed uses that index in mStarInfo. mInstance is assigned in Start, so the static
 * helpers and OnDestroy depend on Start having run.
 */
using Melnomex.Client.Core.Connection;
using Melnomex.Client.Core.Context;
using Melnomex.Client.Core.Events;
using Melnomex.Client.Core.GUI;
using UnityEngine;

public class LobbyMapQuest : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and cleared in OnDestroy; the static helpers read star data through it.
    /// </summary>
    public static LobbyMapQuest mInstance;
    public GameObject goGuiRoot;
    /// <summary>
    /// Map index; only 0 to 3 get a pill table in Start, and 3 also gets the looping wave sound.
    /// </summary>
    public int        myId;

    /// <summary>
    /// Placeholder transforms used only by InitStars on map 0; each one is destroyed once a star
    /// has been spawned at its place.
    /// </summary>
    public GameObject[] StarPosition;
    public GameObject[] goStars;
    
    /// <summary>
    /// Same length and order as goStars, so a BoxButton Id indexes both arrays.
    /// </summary>
    private StarInfo[]      mStarInfo;
    private GameObject      mStarRoot;
    public Texture          texStarsActive;
    public Texture          texStarsActual;
    public Texture          texStarsInactive;
    public GameObject[]     goPills;
    public Texture          texPillsActive;
    public Texture          texPillsInactive;
    /// <summary>
    /// Pill count for each star section; Start adds up the sections up to and including the current
    /// star to decide how many pills light up.
    /// </summary>
    private int[]           pillsNumbersInSections;
    private int             mBaseIntMap;
    /// <summary>
    /// Index of the current star: stars below it are drawn as done, the star at it as current, and
    /// the rest as inactive.
    /// </summary>
    private int             mActStarsInMap;
    LobbyMapGuiTouch        csScript;

    /// <summary>
    /// Time since the last wave sound and the random interval before the next; only Update on map 3
    /// advances them.
    /// </summary>
    private float           mWaterTime;
    private float           mWaterEndTime;

    /// <summary>
    /// Set true in Start, then cleared by the first press on an active star, so only one star press
    /// is handled per scene.
    /// </summary>
    public bool mIsStarTouch = false;
    
    /// <summary>
    /// Static and kept across scene loads, so the music and the sound registration in Awake happen
    /// only on the first map load.
    /// </summary>
    public static GameObject goBgMusic;

    void OnDestroy()
    {
        // This must run before mInstance is nulled, because the handler is looked up through it.
        OWEventManager.Instance.RemoveListener(OWEvent.MAP_QUEST_OK_CLICKED, mInstance.QuestOkButtonDone);
        mInstance = null;
    }
    
	void Awake () 
	{
        if (NetworkObserver.Instance != null)
          WrapperFix.Fix();
        if (goBgMusic == null)
        {
            goBgMusic = new GameObject();
            goBgMusic.name = "goBgMusic";
            // With music volume at zero, the object is still created but gets no AudioSource, so
            // no music plays for the rest of the session.
            if (Sfx.mMusicVolume > 0.0f)
            {
                goBgMusic.AddComponent<AudioSource>();
                goBgMusic.GetComponent<AudioSource>().volume = 0.5f;
                goBgMusic.GetComponent<AudioSource>().loop = true;
                goBgMusic.GetComponent<AudioSource>().playOnAwake = true;
                goBgMusic.GetComponent<AudioSource>().clip = MyTools.GetResource("Shared/Audio/lobby_bg", typeof(AudioClip)) as AudioClip;
                goBgMusic.GetComponent<AudioSource>().Play();
            }
            // The sound effects are registered inside this one-time branch, next to the persistent
            // music object, so reloading the scene does not add them again.
            DontDestroyOnLoad(goBgMusic);
            LoadSfx();
        }

        mWaterTime = 0.0f;
        // The first wave waits 2 to 4.5 seconds; Update uses 3 to 9 seconds for later waves.
        mWaterEndTime = Random.Range(2.0f,4.5f);
    }
	
	// Use this for initialization
	void Start () 
	{
        mInstance = this;
        // Clears the watcher flag so that the spinner is hidden only once for this tutorial visit.
        if (TutorialManagerPrinotor.mInstance != null && TutorialManagerPrinotor.mInstance.mMapTutorialWatcher)
        {
            TutorialManagerPrinotor.mInstance.mMapTutorialWatcher = false;
            var guiMan = ContextResolver.Resolve<GUIManager>();
            if (guiMan != null)
                guiMan.ShowSpinner(false, Panels.SPINNER_CURRENT_ON_TOP, false);    
        }
        // The touch script's IsTouch flag blocks star presses in BoxButtonPressed.
        csScript      = mInstance.gameObject.GetComponent("LobbyMapGuiTouch") as LobbyMapGuiTouch;
        GameObject mp = MyTools.AddChildPrefab(goGuiRoot, "Prefabs/metaGamePrefab");
        
        // One slot per child of this transform, filled by name; a name that is not found leaves
        // null, which both pill loops skip.
        goPills = new GameObject[transform.childCount];
        for (int u = 0; u < transform.childCount; u++)
        {
            goPills[u] = GameObject.Find("Star_Pill_Prefab" + (u+1));
        }
        
        // Map 0 has nine sections; maps 1 to 3 end with a zero entry.
        if (myId == 0)
            pillsNumbersInSections = new int[9] { 6, 2, 4, 3, 3, 5, 3, 5, 6 };
        if (myId == 1)
            pillsNumbersInSections = new int[9] { 4, 3, 8, 5, 3, 3, 4, 3, 0 };
        if (myId == 2)
            pillsNumbersInSections = new int[9] { 4, 2, 6, 5, 9, 5, 5, 5, 0 };
        if (myId == 3)
            pillsNumbersInSections = new int[9] { 5, 5, 5, 5, 5, 5, 5, 5, 0 };

        mIsStarTouch    = true;
        
        // Map 0 spawns stars at the placeholders; the other maps use the goStars assigned in the
        // scene.
        if (myId == 0)
            InitStars();
        else
            InitStars2();
        
		// Counts every pill up to and including the current section; for example, on map 0 with
		// mActStarsInMap 2 this gives 6 + 2 + 4 = 12 lit pills.
		int pillNum           = 0;
        for( int i = 0; i< mActStarsInMap; i++)
            pillNum           += pillsNumbersInSections[i];
        
        if (mActStarsInMap >= 0)
            pillNum           += pillsNumbersInSections[mActStarsInMap];
        
		// On map 0 the last star lights every pill, whatever the table sum is.
		if (myId == 0 && mActStarsInMap == 8)
			pillNum			   = goPills.Length;
		// Keeps at least one pill lit on map 0; this is reached when mActStarsInMap is negative,
		// since no section is then added.
		if (myId == 0 && pillNum == 0)
			pillNum			   = 1;
		// The first pillNum pills get the flash effect, and the rest are switched to the inactive
		// texture below.
		for ( int u=0; u<pillNum; u++)
        {
			if (goPills[u] != null)
				MyTools.AddChildPrefab(goPills[u], "PillFlash"); 
        }
        
        for (int u = pillNum; u < goPills.Length; u++)
        {
			if (goPills[u] != null)
            	goPills[u].GetComponent<Renderer>().material.mainTexture = texPillsInactive;
        }
		
		// The map tutorial starts only on map 0 while the player is still on the first star.
		if( TutorialManagerPrinotor.mInstance != null &&
		    TutorialManagerPrinotor.mInstance.IsNeedTutorial("tutorial_map")  &&
		    myId == 0 && mActStarsInMap == 0)
	    {
		    Debug.LogWarning("> > > MAP QUEST NEED TUTORIAL ");
		    TutorialManagerPrinotor.mInstance.StartCoroutine(TutorialManagerPrinotor.mInstance.TutorialPlayDelay(gameObject, "tutorial_map", 0f));
	    }
	    
        // Registered through mInstance, which OnDestroy also uses to remove the same handler.
        OWEventManager.Instance.AddListener(OWEvent.MAP_QUEST_OK_CLICKED, mInstance.QuestOkButtonDone);
        ContextResolver.Resolve<GUIManager>().ShowSpinner(false, Panels.SPINNER_CURRENT_ON_TOP, false);
	}
    
    public static Vector3 GetActStarPosition()
    {
        // Returns zero when the current index falls outside goStars, including when it is
        // negative.
        if (mInstance.goStars.Length <= mInstance.mActStarsInMap ||
            mInstance.mActStarsInMap < 0)
            return Vector3.zero;

        return mInstance.goStars[mInstance.mActStarsInMap].gameObject.transform.localPosition;
    }
    
    public static void SetCameraFixForTutorial()
    {
        // Moves only the x of the main camera and copies the result into MapCtrl.mPos so that it
        // holds the same position.
        Vector3 vTemp = Camera.main.gameObject.transform.localPosition;
        vTemp.x = 3.14f;
        Camera.main.gameObject.transform.localPosition = vTemp;
        MapCtrl.mPos = vTemp;
    }

    private void QuestOkButtonDone(OWEvent ev, object data)
    {
    }

    private void InitStars2()
    {
        // Builds mStarInfo over the stars assigned in the scene; each button's Id is its array
        // index and it reports to this object.
        mStarInfo = new StarInfo[goStars.Length];
        for (int i = 0; i < goStars.Length; i++)
        {
            GameObject obj = goStars[i];

            BoxButton csBb    = obj.GetComponent<BoxButton>();
            csBb.Id           = i;
            csBb.Receiver     = this.gameObject;
            
            mStarInfo[i]      = new StarInfo();
            mStarInfo[i].mGameObject = obj;
            mStarInfo[i].mIsActive = true;
            
            // Done, current and inactive states match InitStars; only done and current stars are
            // active, which lets presses on them play effects.
            if (i < mActStarsInMap)
            {
                MyTools.AddChildPrefab(mStarInfo[i].mGameObject, "StarEffect_Done");
                mStarInfo[i].mIsActive = true;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsActive;
            }
            else if (i == mActStarsInMap)
            {
                MyTools.AddChildPrefab(mStarInfo[i].mGameObject, "StarEffect_Actual_Green");
                mStarInfo[i].mIsActive = true;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsActual;
            }
            else
            {
                mStarInfo[i].mIsActive = false;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsInactive;
            }
        }

    }

    private void InitStars()
    {
        
        // Spawned stars go under the first placeholder's parent; goStars is replaced so that
        // GetActStarPosition reads the new objects.
        mStarRoot = StarPosition[0].transform.parent.gameObject;
        mStarInfo = new StarInfo[StarPosition.Length];
        goStars   = new GameObject[StarPosition.Length];
        for (int i = 0; i < StarPosition.Length; i++)
        {
            
            
            GameObject obj = MyTools.AddChildPrefab(mStarRoot, "Star_Prefab_New");
            goStars[i] = obj;
            
            // Copies the world pose from the placeholder, which is destroyed just after, so each
            // star takes over the placeholder's place.
            obj.transform.position = StarPosition[i].transform.position;
            obj.transform.rotation = StarPosition[i].transform.rotation;
            
            BoxButton csBb    = obj.GetComponent<BoxButton>();
            csBb.Id           = i;
            csBb.Receiver     = this.gameObject;
            
            Destroy(StarPosition[i]);
            
            mStarInfo[i]      = new StarInfo();
            mStarInfo[i].mGameObject = obj;
            mStarInfo[i].mIsActive = true;

            if (i < mActStarsInMap)
            {
                MyTools.AddChildPrefab(mStarInfo[i].mGameObject, "StarEffect_Done");
                mStarInfo[i].mIsActive = true;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsActive;
            }
            else if (i == mActStarsInMap)
            {
                MyTools.AddChildPrefab(mStarInfo[i].mGameObject, "StarEffect_Actual_Green");
                mStarInfo[i].mIsActive = true;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsActual;
            }
            else
            {
                mStarInfo[i].mIsActive = false;
                mStarInfo[i].mGameObject.GetComponent<Renderer>().material.mainTexture = texStarsInactive;
            }
        }
    }

	public void BoxButtonPressed(int aId)
	{
		// A press is ignored while the touch script reports a touch, or after an active star has
		// already been pressed; a press on an inactive star keeps the flag set.
		if( !csScript.IsTouch && mIsStarTouch )
		{
			StartEffect(aId);    
			if (mStarInfo[aId].mIsActive == true)
				mIsStarTouch = false;
		}
	}

    private void StartEffect(int aId)
    {
        // Inactive stars get no effect.
        if (mStarInfo[aId].mIsActive == true)
            MyTools.AddChildPrefab(mStarInfo[aId].mGameObject, "StarEffect_prefab");
    }

    void Update()
    {
        // The timer runs only on map 3; after each wave it restarts with a new random interval.
        if (myId == 3)
        {
            mWaterTime += Time.deltaTime;
            if (mWaterTime > mWaterEndTime)
            {
                Sfx.PlaySfx("Wave");
                mWaterTime = 0.0f;
                mWaterEndTime = Random.Range(3.0f,9.0f);
            }
        }
    }

    void LoadSfx()
    {
        // Registers every map sound under a short key; RemoveSfx removes the same keys.
        Sfx.CreateSfxPlayer("sfx/Map/");
        Sfx.AddSfx("Concert", "map1_concert", true, false, false);
        Sfx.AddSfx("Egypt", "map1_egyiptom", true, false, false);
        Sfx.AddSfx("Hotdog", "map1_hotdog", true, false, false);
        Sfx.AddSfx("China", "map1_kinai zene", true, false, false);
        Sfx.AddSfx("Paramount1", "map1_paramount 01", true, false, false);
        Sfx.AddSfx("Paramount2", "map1_paramount 02", true, false, false);
        Sfx.AddSfx("Paramount3", "map1_paramount 03", true, false, false);
        Sfx.AddSfx("Clap1", "map1_szinhaz taps 01", true, false, false);
        Sfx.AddSfx("Clap2", "map1_szinhaz taps 02", true, false, false);
        Sfx.AddSfx("Clap3", "map1_szinhaz taps 03", true, false, false);
        
        Sfx.AddSfx("Disney", "map2_disney concert hall", true, false, false);
        Sfx.AddSfx("Dodgers", "map2_dodgers", true, false, false);
        Sfx.AddSfx("ChinaTown", "map2_kinai negyed", true, false, false);
        Sfx.AddSfx("Train", "map2_vonatfutty", true, false, false);

        Sfx.AddSfx("Center", "map3_stapless center", true, false, false);
        
        Sfx.AddSfx("SwimmingPool", "map4_swimming pool", true, false, false);
        Sfx.AddSfx("Wave", "map4_tenger hullamzas", true, false, false);
        Sfx.AddSfx("Tenis", "map4_tenisz palya", true, false, false);
        Sfx.AddSfx("Park", "map4_vidampark", true, false, false);
        
        Sfx.AddSfx("WaterBubble", "viz bokes", true, false, false);

        Sfx.AddSfx("CityCar", "city-car-horn", true, false, false);
    }

    public void RemoveSfx()
    {
        // Removes every key that LoadSfx adds.
        Sfx.RemoveSfx("Concert");
        Sfx.RemoveSfx("Egypt");
        Sfx.RemoveSfx("Hotdog");
        Sfx.RemoveSfx("China");
        Sfx.RemoveSfx("Paramount1");
        Sfx.RemoveSfx("Paramount2");
        Sfx.RemoveSfx("Paramount3");
        Sfx.RemoveSfx("Clap1");
        Sfx.RemoveSfx("Clap2");
        Sfx.RemoveSfx("Clap3");

        Sfx.RemoveSfx("Disney");
        Sfx.RemoveSfx("Dodgers");
        Sfx.RemoveSfx("ChinaTown");
        Sfx.RemoveSfx("Train");

        Sfx.RemoveSfx("Center");

        Sfx.RemoveSfx("SwimmingPool");
        Sfx.RemoveSfx("Wave");
        Sfx.RemoveSfx("Tenis");
        Sfx.RemoveSfx("Park");
        Sfx.RemoveSfx("WaterBubble");
        Sfx.RemoveSfx("CityCar");
    }
}
