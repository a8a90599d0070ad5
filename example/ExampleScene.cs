// The example scene, built in code as the host's scene file would hold it: every component of the
// game's scripts where its callers look for it, with the names, child order, tags, layers and
// references that they use, and nothing more. No art: sprites and clips are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is the only public entry. The tables above it are read only by BuildLevel and Tutorial.
/// The helpers at the bottom wrap object creation so that every object gets a name, an optional
/// parent and a starting active state in one call.
/// </summary>
public static class ExampleScene
{
    // The boards of the first two levels, of the levels that bring in a mechanic, and of level 112,
    // a moving tile with no tutorial (so that a hint may tint it): the solution,
    // then the rows, top first, x from 2 and the bottom row at y 0. S start (white), R red tile,
    // W white tile, # wall, ^ < v > translator (its first direction), T t teleport pair (entering T
    // sends the ball up out of t, entering t down out of T), L l laser cells (lasers 0, 1 and 2, 3),
    // M the moving tile's column, bottom first, and H its top cell, where the tutorial stops it.
    // In a solution capitals are the player's moves, a small letter the step a translator or
    // teleport adds. The tutorials' taps go to the tap area at (3, 4): level 1 takes tap, left,
    // down, tap, left, right; level 2 OK, left, OK, down, OK, left, right; level 21 taps the arrow
    // at (2, 1) once, to point right, before its up.
    static readonly Dictionary<int, string[]> Boards = new Dictionary<int, string[]>
    {
        { 1, new[] { "LDLR", ".RS", "RW." } },
        { 2, new[] { "LDLR", ".RS", "RW." } },
        { 9, new[] { "UURRD", "RRR", "R#R", "S.." } },
        { 21, new[] { "UrRuLL", "RRR", "vR^", "S.." } },
        { 51, new[] { "UuLL", "RRR", "T.t", "S.." } },
        { 81, new[] { "DLDR", ".SL", "RRl", "RR." } },
        { 111, new[] { "UUUR", "RH", "RM", "RM", "SM" } },
        { 112, new[] { "UUUR", "RH", "RM", "RM", "SM" } },
    };

    // The other levels: a start and a path that turns each red tile white once.
    static readonly (int x, int y, string moves)[] Paths =
    {
        (2, 0, "UURR"), (4, 0, "ULLU"), (2, 3, "RDDR"), (3, 0, "UULD"), (2, 0, "RRUUL"), (4, 3, "DLDLD"),
    };

    // The in-level tutorials: their texts and the parts that their level's steps show and hide.
    static readonly Dictionary<int, string[]> TutorialTexts = new Dictionary<int, string[]>
    {
        { 1, new[] { "Tap here to begin", "Swipe left: the ball lights the tile", "Every tile must turn white",
            "Swipe down", "Entering a tile again turns it back. Tap", "Swipe the way the hand shows",
            "Every tile is white: well done" } },
        { 9, new[] { "Walls stop the ball. Tap", "Swipe up", "Go round the wall" } },
        { 21, new[] { "Arrows send the ball on. Tap", "Tap the arrow until it points right", "Good. Tap",
            "The arrow sent you on and became a wall. Tap", "Swipe up onto the arrow", "Tap and play on" } },
        { 51, new[] { "Portals join two tiles. Tap", "Swipe up into the portal", "You came out of its pair" } },
        { 81, new[] { "Lasers switch on and off. Tap", "Swipe down", "They are off for now. Tap", "Swipe left",
            "Touching a laser fails the level" } },
        { 111, new[] { "One tile moves. Tap", "Swipe up three times", "Wait for the moving tile",
            "Swipe right onto it", "Catching it stops it" } },
    };

    /// <summary>
    /// Each name here is looked up as a public field of Tut_Swipe_Interface by reflection in
    /// Tutorial. Type.GetField returns null for a missing name, so a misspelt entry throws on
    /// SetValue. Every key in TutorialTexts needs an entry here, because Tutorial indexes both
    /// tables with the same level number.
    /// </summary>
    static readonly Dictionary<int, string[]> TutorialParts = new Dictionary<int, string[]>
    {
        { 1, new[] { "LitTilePart", "BlockPart" } },
        { 9, new[] { "BlockPart", "TransObj" } },
        { 21, new[] { "TransObj", "BlockPart" } },
        { 51, new[] { "Teleport_Tut" } },
        { 81, new[] { "Laser_Tut" } },
        { 111, new[] { "Tile_Tut" } },
    };

    // Stands in for the tutorials' animator controllers.
    static readonly Dictionary<string, string> TutorialStates = new Dictionary<string, string>
    {
        { "IsLeft", "PlayerLeft" }, { "IsRight", "PlayerRight" }, { "IsUp", "PlayerUp" },
        { "IsDown", "PlayerDown" }, { "Idle", "Idle" }, { "IsTap", "Tap" }, { "IsTapping", "Tap" },
    };

    /// <summary>
    /// Makes every object of the scene in one pass and wires each reference as soon as both ends
    /// exist. Obj always creates a new object, so running Build a second time gives duplicates with
    /// the same names, and name lookups may then find either copy.
    /// </summary>
    public static void Build()
    {
        // A root object of its own, made before anything that might look a SoundManager up.
        Obj("SoundManager", null).AddComponent<SoundManager>();

        // At (3, 1.5) with an orthographic size of 5, the view is 10 units tall, from y -3.5 to
        // 6.5. That covers the boards, whose cells lie from x 2 and y 0 up to about x 4 and y 3.
        GameObject cameraObj = Place(Obj("Camera", null), 3, 1.5f, -10);
        cameraObj.tag = "MainCamera";
        Camera camera = cameraObj.AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 5;

        // The player comes before the levels: its controls update before the level tutorials that
        // read and clear its direction flags in the same frame, and SwipeControls before
        // CircleController, so that a swipe moves the ball in the frame it ends.
        GameObject player = Obj("Player", null, false);
        // The tag lets callers find the ball by tag. The player starts inactive, so it takes part
        // only once something activates it.
        player.tag = "Player";
        player.AddComponent<SwipeControls>();
        CircleController circle = player.AddComponent<CircleController>();
        // A move distance of 1 matches BuildLevel's grid, where cell (x, y) sits at world (x, y)
        // with one unit between neighbours.
        circle.moveSpeed = 5;
        circle.moveDistance = 1;
        Anim(player);
        player.AddComponent<AudioSource>();
        player.AddComponent<Rigidbody2D>();
        // A trigger of radius 0.3, well inside a tile face's 1 by 1 box, so it overlaps only the
        // cell the ball is on.
        Trigger(player.AddComponent<CircleCollider2D>(), 0.3f);
        Obj("WhiteTileEffect", player);
        Obj("RedTileEffect", player);

        // A second moving body for hints, with the same trigger radius as the ball but its own
        // tag, so that trigger handlers can tell it from the player. It starts inactive.
        GameObject hintArrow = Obj("HintArrow", null, false);
        hintArrow.tag = "HintPlayer";
        hintArrow.AddComponent<Rigidbody2D>();
        Trigger(hintArrow.AddComponent<CircleCollider2D>(), 0.3f);
        hintArrow.AddComponent<HintMovement>();

        HUD hud = Obj("HUD", null).AddComponent<HUD>();
        LevelSelection ls = Obj("LevelSelection", null).AddComponent<LevelSelection>();
        MissionImpossible missions = Obj("MissionImpossible", null).AddComponent<MissionImpossible>();
        hud.HintArrow = hintArrow;
        // These are the running totals of level buttons on the first four pages made below: 20, 50
        // (20 + 30), 80 and 110.
        hud.WorldCount = new[] { 20, 50, 80, 110 };
        hud.StarCount = new[] { 20, 50, 80, 110 };
        hud.LvlSelBlackStar = Art("LvlSelBlackStar");
        hud.LvlSelGoldStar = Art("LvlSelGoldStar");
        ls.Player = player;
        // Fifteen condition strings, stored in one array and indexed by LevelSelection.
        ls.LvlConditionsText = new[]
        {
            "A new mechanic mastered", "Every tile shines white", "The second region is cleared",
            "The first region is cleared", "Well played", "The light is yours", "Fewer moves bring a star",
            "Try it in fewer moves", "So close to the star", "Fewer moves next time",
            "Every region is cleared", "The third region is cleared", "Out of moves", "Try another path",
            "Count the moves before you go",
        };

        // The screens, under the object named "Canvas" that ButtonsAudio looks up.
        GameObject canvas = Obj("Canvas", null);
        canvas.AddComponent<Canvas>();
        button_click click = canvas.AddComponent<button_click>();
        // Every public field of button_click gets its own AudioSource on the canvas, with the clip
        // of the same name from Resources. A public field whose type cannot hold an AudioSource
        // makes SetValue throw.
        foreach (var field in typeof(button_click).GetFields())
        {
            field.SetValue(click, Sound(canvas, field.Name));
        }

        GameObject home = Obj("Home", canvas);
        GameObject homeButtons = Obj("HomePageButtons", home);
        Anim(Obj("Door", home, false));
        RandomMovement wander = Obj("MenuParticle", home).AddComponent<RandomMovement>();
        wander.velocidadMax = 0.02f;
        wander.xMin = -2;
        wander.xMax = 2;
        wander.yMin = -3;
        wander.yMax = 3;
        hud.Home = home;
        hud.PlayParticle = Obj("PlayParticle", home).AddComponent<ParticleSystem>();
        hud.ExitParticle = Obj("ExitParticle", home).AddComponent<ParticleSystem>();

        GameObject worlds = Obj("WorldPanel", canvas, false);
        GameObject worldBox = Obj("Worlds", worlds);
        Anim(worldBox);
        hud.WorldPanel = worlds;
        hud.WorldUnlock = new GameObject[4];
        // For i from 1 to 5 this makes W_starText1..5 and World1time_text..World5time_text on HUD
        // by reflection. Only worlds 2 to 5 get a lock: i = 2 fills WorldUnlock[0] and i = 5 fills
        // WorldUnlock[3], which is why the array has 4 slots.
        for (int i = 1; i <= 5; i++)
        {
            typeof(HUD).GetField("W_starText" + i).SetValue(hud, Txt("W_starText" + i, worldBox));
            typeof(HUD).GetField("World" + i + "time_text").SetValue(hud, Txt("World" + i + "time_text", worldBox));
            if (i > 1)
            {
                hud.WorldUnlock[i - 2] = Img("WorldLock" + i, worldBox).gameObject;
            }
        }
        GameObject worldParticle = Obj("WorldSelectPartcle", worlds, false);
        worldParticle.AddComponent<SpriteRenderer>();
        // Three particle children under the world particle, which starts inactive with them.
        for (int i = 0; i < 3; i++)
        {
            Obj("Spark" + i, worldParticle).AddComponent<ParticleSystem>();
        }
        hud.WorldSelectPartcle = worldParticle;

        // The level pages: GameObject.Find("L" + n) sees the buttons only while LevelSelctn and
        // their page are active, as HUD makes them before it looks them up.
        GameObject levelSelect = Obj("LevelSelctn", canvas, false);
        levelSelect.AddComponent<Canvas>();
        hud.LevelSelctn = levelSelect;
        hud.DisplayText = Txt("DisplayText", levelSelect);
        hud.LevelUI1_30 = new GameObject[5];
        // Page w holds levels firstLevels[w] up to but not including firstLevels[w + 1]. Page 1
        // holds L1–L20, page 2 holds L21–L50, and so on to page 5 with L111–L140. The sixth entry,
        // 141, only closes the last range.
        int[] firstLevels = { 1, 21, 51, 81, 111, 141 };
        GameObject firstButton = null;
        for (int w = 0; w < 5; w++)
        {
            GameObject page = Obj("LevelPage" + (w + 1), levelSelect, false);
            GameObject content = Obj("Content", page);
            for (int n = firstLevels[w]; n < firstLevels[w + 1]; n++)
            {
                GameObject button = Obj("L" + n, content);
                button.AddComponent<Image>();
                button.AddComponent<Button>();
                // The lock background and Roots start active on every button but L1, so only level
                // 1 is open in a freshly built scene.
                Img("LvlLockbg", button, n > 1);
                Obj("Roots", button, n > 1);
                Img("Star1", button).sprite = hud.LvlSelBlackStar;
                // Keeps the first button made, L1, which becomes the map line's Reff.
                firstButton = firstButton ?? button;
            }
            hud.LevelUI1_30[w] = page;
        }
        LineDrawLvlSelectn line = Obj("LevelMapLine", levelSelect).AddComponent<LineDrawLvlSelectn>();
        line.Graph = new Image[14];
        // Fourteen graph images start empty, while there are only ten fill steps. The two arrays
        // are sized independently.
        line.FillAmount = new float[10];
        for (int i = 0; i < 14; i++)
        {
            line.Graph[i] = Img("Graph" + (i + 1), line.gameObject);
            line.Graph[i].fillAmount = 0;
        }
        for (int i = 0; i < 10; i++)
        {
            // The steps are 0.05, 0.15, … 0.95. For example, i = 9 gives 0.1 × 9 + 0.05 = 0.95.
            line.FillAmount[i] = 0.1f * i + 0.05f;
        }
        line.Reff = firstButton;
        line.NextLevelPartcle = Obj("NextLevelPartcle", levelSelect);

        GameObject missionUI = Obj("MissionUI", canvas, false);
        Obj("MissionShade", missionUI);
        GameObject missionBox = Obj("MissionBox", missionUI);
        Anim(missionBox);
        ls.MissionUI = missionUI;
        ls.MaxMovesInMissiontxt = Txt("MaxMovesInMissiontxt", missionBox);
        ls.MinMovesInMissiontxt = Txt("MinMovesInMissiontxt", missionBox);
        missions.MissionText = Txt("MissionText", missionBox, "Get One Star");
        // Of the three mission markers, only the three-star one starts hidden.
        missions.ThreeStarGo = Obj("ThreeStarGo", missionBox, false);
        missions.ZeroStarGo = Obj("ZeroStarGo", missionBox);
        missions.TimerGo = Obj("TimerGo", missionBox);

        GameObject play = Obj("GamePlayPanel", canvas, false);
        // A sorting order of 1 draws the play panel's own canvas above canvases left at the
        // default order of 0, such as LevelSelctn's.
        play.AddComponent<Canvas>().sortingOrder = 1;
        hud.GamePlayPanel = play;
        ls.MovesCount = Txt("MovesCount", play);
        // The timer starts showing zero minutes and seconds.
        ls.TimerText = Txt("TimerText", play, "00:00");
        hud.HintText = Txt("HintText", play);
        hud.HintTimerImg = Img("HintTimerImg", play);
        hud.G_video = Obj("G_video", play, false);
        hud.g_buy = Obj("g_buy", play, false);

        GameObject pause = Obj("PausePanel", canvas, false);
        Obj("PauseShade", pause);
        GameObject pauseBox = Obj("PauseBox", pause);
        Anim(pauseBox);
        hud.PausePanel = pause;
        hud.P_levelNoText = Txt("P_levelNoText", pauseBox);
        hud.P_MinMovesText = Txt("P_MinMovesText", pauseBox);

        // Completed: child 0 the condition text (its child 2), child 1 the buttons, child 2 the result.
        GameObject completed = Obj("LvlCompletedPanel", canvas, false);
        // The box starts hidden even while its panel is shown, and its text ends up as its third
        // child, after the shade and the frame.
        GameObject condition = Obj("ConditionBox", completed, false);
        Anim(condition);
        Obj("ConditionShade", condition);
        Obj("ConditionFrame", condition);
        Txt("ConditionText", condition);
        Obj("CompletedButtons", completed);
        GameObject result = Obj("ResultBox", completed);
        Anim(result);
        hud.LvlCompletedPanel = completed;
        ls.star1 = Obj("Star", result, false);
        ls.LvlCmpBlackStar = Obj("BlackStar", result, false);
        ls.LvlCmpTextDis = Obj("CompletedText", result, false);
        ls.l_retryobj = Obj("RetryButton", result, false);
        ls.l_PlayObj = Obj("NextButton", result);
        ls.TimeDisplay = Txt("TimeDisplay", result);
        ls.LvlCmpMoveText = Txt("LvlCmpMoveText", result);
        ls.Lvlcmp_MovesText = Txt("Lvlcmp_MovesText", result);

        GameObject failed = Obj("RetryPanel", canvas, false);
        GameObject failBox = Obj("FailBox", failed);
        Anim(failBox);
        Obj("FailShade", failBox);
        Obj("FailFrame", failBox);
        Txt("FailConditionText", failBox);
        Obj("FailButtons", failed);
        hud.RetryPanel = failed;

        hud.GameEnd = Obj("GameEnd", canvas, false);
        GameObject options = Obj("OptionPanel", canvas, false);
        hud.OptionPanel = options;
        // Each control is a pair: the slider first, then a button that has an "Off" child, as
        // VolumeControl builds it.
        hud.MusicObj = VolumeControl("Music", options);
        hud.SfxObj = VolumeControl("Sfx", options);
        hud.InfoPanelObj = Obj("InfoPanel", canvas, false);
        GameObject cart = Obj("CartPanel", canvas, false);
        hud.CartObj = cart;
        hud.FiftySpellTxt = Txt("FiftySpellTxt", cart);
        hud.HrndSpellTxt = Txt("HrndSpellTxt", cart);
        hud.TwoHndrdSpellTxt = Txt("TwoHndrdSpellTxt", cart);
        hud.NoAdsSpellTxt = Txt("NoAdsSpellTxt", cart);
        hud.UnlockAllSpellTxt = Txt("UnlockAllSpellTxt", cart);
        hud.ExitPanelObj = Obj("ExitPanel", canvas, false);
        hud.DullObj = Obj("DullObj", canvas, false);
        hud.BoardBtnobj = Obj("BoardButtons", canvas, false);
        GameObject prologue = Obj("Prologue", canvas, false);
        Anim(Obj("PrologueStory", prologue));
        ls.Prologue = prologue;

        // The tutorial pages; their controller lives outside them so that HUD finds it at once.
        GameObject tutorials = Obj("TutorialObj", canvas, false);
        hud.TutorialObj = tutorials;
        TutorialsLvlSelControl pages = Obj("TutorialsLvlSelControl", null).AddComponent<TutorialsLvlSelControl>();
        // All seven tutorial pages start inactive, because firstOpen is false. The text and
        // background objects sit beside the pages, not inside them.
        pages.Tutorial = Pages(tutorials, "TutorialPage", false);
        pages.nextButton = Obj("NextButton", tutorials);
        pages.prevButton = Obj("PrevButton", tutorials);
        pages.BlackBgPng = Obj("BlackBg", tutorials, false);
        pages.TextGameObject = Obj("PagesText", tutorials, false);
        pages.text = pages.TextGameObject.AddComponent<Text>();
        pages.tutText = new[] { "Slide the ball over the tiles to light them all white",
            "Each tile you enter flips between red and white" };

        // The pop-up of the first launch, open at start: the object named PopUpClose, which its
        // close hides whole (its page first), so that its paging stops too.
        GameObject popUp = Obj("PopUpClose", canvas);
        TutorialsLvlSelControl1 popUpPages = popUp.AddComponent<TutorialsLvlSelControl1>();
        // Here page 0 starts active, so the pop-up opens on its first page.
        popUpPages.Tutorial = Pages(popUp, "PopUpPage", true);
        popUpPages.MinVal = 0;
        // With seven pages from Pages, the bounds are 0 and 6.
        popUpPages.MaxVal = popUpPages.Tutorial.Length - 1;
        popUpPages.nextButton = Obj("PopUpNext", popUp);
        popUpPages.prevButton = Obj("PopUpPrev", popUp, false);
        // These two are children of page 0, so hiding that page hides them as well.
        popUpPages.BlackBgPng = Obj("PopUpBlackBg", popUpPages.Tutorial[0]);
        popUpPages.TextGameObject = Obj("PopUpText", popUpPages.Tutorial[0]);
        popUpPages.text = popUpPages.TextGameObject.AddComponent<Text>();
        popUpPages.tutText = new[] { "Welcome: light every tile white to clear a level",
            "Use as few moves as you can to earn the star" };

        ParticleTrigger particles = Obj("ParticleTrigger", null).AddComponent<ParticleTrigger>();
        particles.HomePageButtons = homeButtons;

        // The objects of the outside services and of the screens' small behaviours.
        GooglePlayInfo info = ScriptableObject.CreateInstance<GooglePlayInfo>();
        // Fills the asset from a JSON file beside the running program. File.ReadAllText throws if
        // the file is absent, which stops Build before any later object is made.
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GooglePlayInfo.json")), info);
        Obj("GooglePlay", null).AddComponent<GooglePlay>().googlePlayInfo = info;
        Obj("GoogleIAP", null).AddComponent<GoogleIAP>();
        Obj("Ads", null).AddComponent<androidads_obnoTec>();
        Obj("Achievements", null).AddComponent<Achievements>();
        Obj("AchievementManager", null).AddComponent<AchievementManager>();
        Obj("WorldScore", null).AddComponent<WorldScore>();
        Obj("CloudData", null).AddComponent<CloudData>();
        Obj("PushNotifications", null).AddComponent<Onesignal_BadLight>();
        Obj("FacebookShare", null).AddComponent<BadLight_Facebook>();
        Obj("AnimationEndDetect", null).AddComponent<AnimaitonEndDetect>();
        ButtonsAudio buttonsAudio = Obj("ButtonsAudio", null).AddComponent<ButtonsAudio>();
        // The four particle systems are children of ButtonsAudio's object, so they move and
        // activate with it.
        buttonsAudio.ScoreObj = Obj("ScoreParticle", buttonsAudio.gameObject).AddComponent<ParticleSystem>();
        buttonsAudio.MovesObj = Obj("MovesParticle", buttonsAudio.gameObject).AddComponent<ParticleSystem>();
        buttonsAudio.hintObj = Obj("HintParticle", buttonsAudio.gameObject).AddComponent<ParticleSystem>();
        buttonsAudio.TimerObj = Obj("TimerParticle", buttonsAudio.gameObject).AddComponent<ParticleSystem>();
        BarFill energy = Obj("EnergyBar", null).AddComponent<BarFill>();
        energy.StripeImage = Img("Stripe", energy.gameObject);
        // The only reference this component gets here is the player's transform.
        Obj("LevelCompletion", null).AddComponent<LevelCompletionScript>().player = player.transform;

        // The level range's borders and backdrop, which LevelSelection shows around a board.
        foreach (string border in new[] { "Level1_1", "Level1_3", "Level4_8", "Level9_16", "Level17_25",
            "Level26_30", "Level32_38", "Level39_49" })
        {
            // Each name must be a public field of LevelSelection, since GetField returns null
            // otherwise and SetValue then throws. Every border starts inactive.
            typeof(LevelSelection).GetField(border).SetValue(ls, Obj(border, null, false));
        }
        ls.Boundary_Colliders = Obj("Boundary_Colliders", null);
        ls.PlaneShade = Obj("PlaneShade", null, false);

        // The arrays are sized 141 so that index n is level n for n from 1 to 140.
        ls.Level = new GameObject[141];
        ls.Moves = new int[141];
        ls.MaxMoves = new int[141];
        // Slot 0 holds an empty, inactive placeholder, so no slot of Level is null.
        ls.Level[0] = Obj("Level0", null, false);
        // Levels are built in order, each under its own root object "Level" + n.
        for (int n = 1; n <= 140; n++)
        {
            BuildLevel(n, ls, circle);
        }
    }

    // A level: its tiles, walls round its edge, its mechanics and tutorial, and the hint path
    // HintPos_N of its solution.
    static void BuildLevel(int n, LevelSelection ls, CircleController circle)
    {
        // Maps grid cells to their letter: S, R, W, M, H, #, T, t, L, l or an arrow. A missing key
        // means no cell, which matters both for the edge walls and for the solution trace.
        var cells = new Dictionary<(int x, int y), char>();
        string solution;
        string[] board;
        if (Boards.TryGetValue(n, out board))
        {
            solution = board[0];
            for (int r = 1; r < board.Length; r++)
            {
                for (int c = 0; c < board[r].Length; c++)
                {
                    if (board[r][c] != '.')
                    {
                        // Row r of an n-row board lies at y = n − 1 − r, and column c at x = 2 +
                        // c. In level 1 (three entries), ".RS" is row 1: R goes to (3, 1) and S to
                        // (4, 1). "RW." is row 2: R goes to (2, 0) and W to (3, 0).
                        cells[(2 + c, board.Length - 1 - r)] = board[r][c];
                    }
                }
            }
        }
        else
        {
            // The path is chosen by level number modulo 6. Level 3 takes (3, 0, "UULD"): start (3,
            // 0), then red tiles at (3, 1), (3, 2), (2, 2) and (2, 1). A later step onto an
            // earlier cell would overwrite its letter with R.
            var path = Paths[n % Paths.Length];
            solution = path.moves;
            var at = (path.x, path.y);
            cells[at] = 'S';
            foreach (char move in solution)
            {
                at = Step(at, move);
                cells[at] = 'R';
            }
        }

        // Each level root starts inactive, so its tiles exist but stay hidden and idle until
        // something shows that level.
        GameObject level = Obj("Level" + n, null, false);
        // Grows from the ball's start and plays the tiles' and walls' "Enter"; made first, so that
        // a tap on a tile or translator goes to that, not to it.
        GameObject ripple = Obj("TriggerAnim", level);
        ripple.tag = "Anim";
        ripple.AddComponent<Rigidbody2D>();
        Trigger(ripple.AddComponent<CircleCollider2D>(), 0.1f);
        TriggerAnim grow = ripple.AddComponent<TriggerAnim>();
        // The ripple is given the ball's transform and a speed of 1, read by TriggerAnim.
        grow.player = circle.transform;
        grow.speed = 1;

        var met = new Dictionary<(int x, int y), GameObject>();
        var moving = new List<GameObject>();
        var translators = new List<DirectionTranslator>();
        var lasers = new GameObject[4];
        var ports = new Dictionary<char, (int x, int y)>();
        var start = (x: 0, y: 0);
        // Cells are made top row first, left to right within a row, so the children of the level
        // and the moving list come in that order.
        foreach (var cell in cells.OrderBy(c => -c.Key.y).ThenBy(c => c.Key.x))
        {
            var key = cell.Key;
            char kind = cell.Value;
            Vector3 pos = new Vector3(key.x, key.y, 0);
            switch (kind)
            {
                case 'S':
                    start = key;
                    // Pos1 marks the start, at the same point as a white tile that is made there.
                    Place(Obj("Pos1", level), pos.x, pos.y);
                    met[key] = Tile(level, pos, false);
                    break;
                case 'R':
                case 'W':
                    // Only R starts tinted. W and the start cell make untinted tiles.
                    met[key] = Tile(level, pos, kind == 'R');
                    break;
                case 'M':
                case 'H':
                    met[key] = Tile(level, pos, false);
                    // Moving cells are ordinary untinted tiles that are also collected for
                    // PowerUpsFunc.
                    moving.Add(met[key]);
                    if (kind == 'H')
                    {
                        // Only the H cell gets a HintDynamicTile child.
                        Obj("HintDynamicTile", met[key]).AddComponent<HintDynamicTile>();
                    }
                    break;
                case '#':
                    // A # cell becomes an active, animated wall and gets no entry in met. A
                    // solution step onto it would therefore throw when the hint trace reads met.
                    WallAt("Wall", level, pos, 1, 1, true, true);
                    break;
                case 'T':
                case 't':
                    // T sends the ball on upward and t downward. Each letter is recorded in ports,
                    // so a second T would replace the first.
                    met[key] = Teleporter(level, pos, kind == 'T' ? Vector3.up : Vector3.down, circle.gameObject);
                    ports[kind] = key;
                    break;
                case 'L':
                case 'l':
                    // L gives k = 0 and 1, and l gives k = 2 and 3, so each cell holds two lasers
                    // at the same point.
                    for (int k = kind == 'L' ? 0 : 2, last = k + 2; k < last; k++)
                    {
                        // The active flag is k >= 2, so lasers 0 and 1 start inactive and lasers 2
                        // and 3 start active.
                        lasers[k] = Place(Obj("Laser" + k, level, k >= 2), pos.x, pos.y);
                        lasers[k].tag = "LaserHit";
                        BoxCollider2D beam = lasers[k].AddComponent<BoxCollider2D>();
                        // Even k is a flat 0.8 by 0.2 trigger and odd k a tall 0.2 by 0.8 one, so
                        // each pair crosses at its cell.
                        beam.size = k % 2 == 0 ? new Vector2(0.8f, 0.2f) : new Vector2(0.2f, 0.8f);
                        beam.isTrigger = true;
                    }
                    break;
                default:
                    // Any other letter becomes a translator. Translator reads ^, < and v, and
                    // treats anything else as right.
                    met[key] = Translator(level, pos, kind, translators);
                    break;
            }
        }
        // The pair is linked only when both T and t exist, each RefTile pointing to the other.
        if (ports.Count == 2)
        {
            met[ports['T']].GetComponent<Teleport>().RefTile = met[ports['t']];
            met[ports['t']].GetComponent<Teleport>().RefTile = met[ports['T']];
        }

        // The ball's raycasts stop at the Wall layer: an edge wall on each open side of the board.
        foreach (var cell in cells.Where(c => c.Value != '#'))
        {
            foreach (var side in new[] { (x: 1, y: 0), (x: -1, y: 0), (x: 0, y: 1), (x: 0, y: -1) })
            {
                if (!cells.ContainsKey((cell.Key.x + side.x, cell.Key.y + side.y)))
                {
                    Vector3 edge = new Vector3(cell.Key.x + side.x * 0.5f, cell.Key.y + side.y * 0.5f, 0);
                    // Side walls are 0.2 wide by 1 high and top or bottom walls 1 wide by 0.2
                    // high, centred half a unit out. They are active and not animated.
                    WallAt("Edge", level, edge, side.x != 0 ? 0.2f : 1, side.x != 0 ? 1 : 0.2f, false, true);
                }
            }
        }

        PowerUpsFunc power = null;
        // PowerUpsFunc is made only for a level with an L cell or with moving tiles. Otherwise
        // power stays null and Tutorial passes that null on.
        if (lasers[0] != null || moving.Count > 0)
        {
            power = Obj("PowerUps", level).AddComponent<PowerUpsFunc>();
            power.MovingSprite = Art("MovingTile");
            power.DefaultSprite = Art("WhiteTile");
            if (lasers[0] != null)
            {
                power.LaserBool = true;
                power.LaserObj = lasers;
            }
            if (moving.Count > 0)
            {
                power.MovingBool = true;
                // MovingObj is reordered bottom first. In level 111, the build order (3, 3) H, (3,
                // 2), (3, 1), (3, 0) becomes (3, 0), (3, 1), (3, 2), (3, 3), leaving H last.
                power.MovingObj = moving.OrderBy(t => t.transform.position.y).ThenBy(t => t.transform.position.x).ToArray();
                power.NumTiles = moving.Count;
                power.StrtTime = 1;
                power.RepeatTime = 0.5f;
            }
        }
        // Tutorial runs for levels 1, 9, 21, 51, 81 and 111. Level 2 gets the separate OK tutorial
        // instead, and 112 gets neither.
        if (TutorialTexts.ContainsKey(n))
        {
            Tutorial(level, n, circle, power, translators);
        }
        if (n == 2)
        {
            LevelTutorial(level, ls, circle);
        }

        // The solution's path, for the hint: a teleport's pair follows it.
        var steps = new List<GameObject> { met[start] };
        var now = start;
        int moves = 0;
        foreach (char move in solution)
        {
            now = Step(now, move);
            // Only capitals are the player's moves. Small letters are steps that a translator or
            // teleport adds, so level 21's "UrRuLL" counts 4.
            moves += char.IsUpper(move) ? 1 : 0;
            steps.Add(met[now]);
            // Landing on either end of a teleport adds its pair as the next hint position and
            // continues the trace from there.
            if (cells[now] == 'T' || cells[now] == 't')
            {
                now = ports[cells[now] == 'T' ? 't' : 'T'];
                steps.Add(met[now]);
            }
        }
        ls.Level[n] = level;
        ls.Moves[n] = moves;
        // The move limit allows two more than the solution: level 1 solves in 4, so MaxMoves is 6.
        ls.MaxMoves[n] = moves + 2;
        // A root object named after the level, not a child of it, holding the traced tiles in
        // order.
        Obj("HintPos_" + n, null).AddComponent<Hint>().TargetPos = steps.ToArray();
    }

    // A tile object with its EditorControl, and its child 0 (the face the ball touches) with a
    // sprite, an animator with an "Enter" state and a collider of the tile's size.
    static GameObject Face(GameObject level, Vector3 pos, string name, out EditorControl editor)
    {
        // Named by position, such as "Tile 3,1". Place sets the world position, which is the same
        // spot because the level root stays at the origin.
        GameObject tile = Place(Obj("Tile " + pos.x + "," + pos.y, level), pos.x, pos.y);
        editor = tile.AddComponent<EditorControl>();
        GameObject face = Obj(name, tile);
        face.AddComponent<SpriteRenderer>();
        Anim(face).TriggerStates["Enter"] = "Enter";
        // A solid 1 by 1 box, the full cell, unlike the trigger colliders of teleports and lasers.
        face.AddComponent<BoxCollider2D>().size = Vector2.one;
        return face;
    }

    // A tile: its EditorControl, and the Block on its child 0, which flips it.
    static GameObject Tile(GameObject level, Vector3 pos, bool red)
    {
        EditorControl editor;
        GameObject face = Face(level, pos, "Block", out editor);
        GameObject tile = editor.gameObject;
        // The tint flag tells this tile's EditorControl whether the tile starts red.
        editor.tinted = red;
        Block block = face.AddComponent<Block>();
        block.editorControl = editor;
        block.redSprite = Art("RedTile");
        block.whiteSprite = Art("WhiteTile");
        // Both flip objects start inactive, and each carries its own sprite renderer and an
        // Animator with no trigger states.
        block.spriteAnimWToR = Obj("spriteAnimWToR", face, false);
        block.spriteAnimRToW = Obj("spriteAnimRToW", face, false);
        foreach (GameObject flip in new[] { block.spriteAnimWToR, block.spriteAnimRToW })
        {
            flip.AddComponent<SpriteRenderer>();
            Anim(flip);
        }
        return tile;
    }

    // A translator tile: the object named "Translator" (arrow on child 0, child 1 at the arrow's
    // first angle), and the wall that rises once the ball has used it.
    static GameObject Translator(GameObject level, Vector3 pos, char arrowChar, List<DirectionTranslator> translators)
    {
        // Maps the board character to the arrow's first direction. Any character other than ^, <
        // and v becomes right.
        Direction direction = arrowChar == '^' ? Direction.Up : arrowChar == '<' ? Direction.Left
            : arrowChar == 'v' ? Direction.Down : Direction.Right;
        EditorControl editor;
        GameObject face = Face(level, pos, "Translator", out editor);
        GameObject tile = editor.gameObject;
        editor.moveDirection = direction;
        DirectionTranslator translator = face.AddComponent<DirectionTranslator>();
        translator.editorControl = editor;
        translator.arrow = Obj("Arrow", face);
        translator.arrow.AddComponent<SpriteRenderer>();
        // The angle table is indexed by the enum's integer value, so its four entries must follow
        // the order in which Direction declares its members.
        Obj("ArrowMark", face).transform.eulerAngles = new Vector3(0, 0, new[] { 90, 180, 270, 0 }[(int)direction]);
        // The wall is a child of the tile at the tile's own position. It is animated and starts
        // inactive, so the ball can pass until something activates it.
        editor.components.wall = WallAt("TranslatorWall", tile, pos, 1, 1, true, false);
        translators.Add(translator);
        return tile;
    }

    // A teleport: tagged "Boundaries" on the Teleport layer, so the ball's raycasts let it in.
    static GameObject Teleporter(GameObject level, Vector3 pos, Vector3 onwards, GameObject player)
    {
        GameObject port = Place(Obj("Teleport " + pos.x + "," + pos.y, level), pos.x, pos.y);
        port.tag = "Boundaries";
        // NameToLayer needs a layer named "Teleport" to exist in the project's layer settings.
        port.layer = LayerMask.NameToLayer("Teleport");
        BoxCollider2D box = port.AddComponent<BoxCollider2D>();
        box.size = Vector2.one;
        box.isTrigger = true;
        Teleport teleport = port.AddComponent<Teleport>();
        teleport.TelPlayer = player;
        teleport.Direction = onwards;
        return port;
    }

    /// <summary>
    /// Used three ways: # cells (animated, active), board edges (plain, active) and translator
    /// walls (animated, inactive). Only animated walls get the Wall component and an "Enter"
    /// trigger state.
    /// </summary>
    static GameObject WallAt(string name, GameObject parent, Vector3 pos, float width, float height, bool animated, bool active)
    {
        GameObject wall = Place(Obj(name, parent, active), pos.x, pos.y);
        wall.layer = LayerMask.NameToLayer("Wall");
        wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        if (animated)
        {
            Anim(wall).TriggerStates["Enter"] = "Enter";
            wall.AddComponent<Wall>();
        }
        return wall;
    }

    // The in-level tutorial of levels 1, 9, 21, 51, 81 and 111, with its tap area at (3, 4).
    static void Tutorial(GameObject level, int n, CircleController circle, PowerUpsFunc power, List<DirectionTranslator> translators)
    {
        GameObject tutorial = Obj("Tutorial", level);
        Anim(tutorial);
        Tut_Swipe_Interface steps = tutorial.AddComponent<Tut_Swipe_Interface>();
        steps.PlayerController = circle;
        steps.Translator = translators.ToArray();
        steps.LaserAndMovingTile = power;
        // The hand's Animator gets the swipe and tap trigger table, while the text box's Animator
        // gets none.
        steps.Tut_Controller = Anim(Obj("Hand", tutorial), true);
        steps.TextFading = Anim(Obj("TextBox", tutorial));
        // The text sits at (3, 4), the same point as the tap area made below.
        steps.TextToDisplay = Place(Obj("TutorialText", tutorial), 3, 4).AddComponent<TextMesh>();
        steps.Level1_Text = TutorialTexts[n];
        foreach (string part in TutorialParts[n])
        {
            // The named parts start inactive, for the tutorial's steps to show.
            typeof(Tut_Swipe_Interface).GetField(part).SetValue(steps, Obj(part, tutorial, false));
        }
        GameObject tapArea = Place(Obj("TapArea", tutorial), 3, 4);
        // A 3D BoxCollider, not a 2D one, 2 wide and 0.8 high, around the tutorial text. Its click
        // handler counts on the same Tut_Swipe_Interface.
        tapArea.AddComponent<BoxCollider>().size = new Vector3(2, 0.8f, 1);
        tapArea.AddComponent<OnButtonClick>().CountVar = steps;
    }

    // The OK-button tutorial on level 2: OK, left, OK, down, OK, left, right.
    static void LevelTutorial(GameObject level, LevelSelection ls, CircleController circle)
    {
        GameObject tutorial = Obj("OkTutorial", level);
        LevelTutorials steps = tutorial.AddComponent<LevelTutorials>();
        // Six dialog lines, the first of them empty.
        steps.dialog = new[] { "", "Light every tile white. Press OK", "Swipe where the hand points",
            "Well done. Press OK", "Now swipe down", "A tile entered twice turns back. Press OK" };
        steps.tutorialCanvas = Obj("TutorialCanvas", tutorial, false);
        // The OK button is a child of the tutorial canvas, and both start hidden.
        steps.tutButton = Obj("OkButton", steps.tutorialCanvas, false);
        steps.tutText = Txt("TutorialText", steps.tutorialCanvas);
        steps.player = circle;
        steps.levelSelection = ls;
        steps.handAnim = Anim(Obj("Hand", tutorial), true);
    }

    static GameObject[] VolumeControl(string name, GameObject parent)
    {
        GameObject slider = Obj(name + "Slider", parent);
        slider.AddComponent<Slider>();
        GameObject button = Obj(name + "Button", parent);
        Obj(name + "Off", button);
        return new[] { slider, button };
    }

    static GameObject[] Pages(GameObject parent, string name, bool firstOpen)
    {
        // The count is fixed at seven for both users, and only page 0 can start active.
        var pages = new GameObject[7];
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i] = Obj(name + i, parent, firstOpen && i == 0);
        }
        return pages;
    }

    static (int x, int y) Step((int x, int y) at, char move)
    {
        switch (char.ToUpperInvariant(move))
        {
            case 'U': return (at.x, at.y + 1);
            case 'D': return (at.x, at.y - 1);
            case 'L': return (at.x - 1, at.y);
            // Anything other than U, D or L, after upper-casing, steps right, so R and r both move
            // x by +1.
            default: return (at.x + 1, at.y);
        }
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Passing false keeps the new object's local position, rotation and scale, so it
            // starts at the parent's origin until Place moves it.
            go.transform.SetParent(parent.transform, false);
        }
        if (!active)
        {
            // Deactivating after creation means that an inactive object's children, made later,
            // are inactive in the hierarchy too.
            go.SetActive(false);
        }
        return go;
    }

    static GameObject Place(GameObject go, float x, float y, float z = 0)
    {
        // Sets the world position, whatever the parent's position is.
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Image>();
    }

    static Animator Anim(GameObject go, bool tutorial = false)
    {
        Animator animator = go.AddComponent<Animator>();
        // Only the tutorial hands get the swipe and tap states. Callers add other entries, such as
        // "Enter", themselves.
        if (tutorial)
        {
            foreach (var state in TutorialStates)
            {
                animator.TriggerStates[state.Key] = state.Value;
            }
        }
        return animator;
    }

    static void Trigger(CircleCollider2D collider, float radius)
    {
        collider.radius = radius;
        collider.isTrigger = true;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        AudioSource source = go.AddComponent<AudioSource>();
        // Resources.Load returns null when no clip of that name exists, leaving the source without
        // a clip.
        source.clip = Resources.Load<AudioClip>(clip);
        return source;
    }

    static Sprite Art(string name)
    {
        // Returns null when no sprite of that name is in Resources.
        return Resources.Load<Sprite>(name);
    }
}
