// The board's mechanics, the hints and the tutorials, played through the example's scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MechanicTests
{
    /// <summary>
    /// Reads the player object's position fresh on each access, so it reflects every move made
    /// since the previous read.
    /// </summary>
    static Vector3 Ball => LevelSelection.Instance.Player.transform.position;

    /// <summary>
    /// Compares only x and y, because the Vector3 converts to a Vector2 and drops z; anything
    /// within 0.1 counts as the tile, and the failure message shows where the object actually is.
    /// </summary>
    static void At(float x, float y, Vector3 position) =>
        Assert.True(Vector2.Distance(position, new Vector2(x, y)) < 0.1f, $"at {position}, not {x},{y}");

    /// <summary>
    /// Play.Get prefers an active component, so this reads the label of the tutorial running in the
    /// current level.
    /// </summary>
    static string TutorialText => Play.Get<Tut_Swipe_Interface>().TextToDisplay.text;

    [Fact]
    public void TranslatorTurnsOnTapsSendsTheBallOnThenBecomesAWall()
    {
        Play.StartLevel(21);
        DirectionTranslator[] arrows = Play.Get<Tut_Swipe_Interface>().Translator; // (2,1) down, (4,1) up
        // The first tap hands control to the player, and the tap on the arrow at (2,1) turns it.
        // The wait lets the turn finish before its direction is read.
        Play.Do("tap 3 4", "wait 0.3", "tap 2 1", "wait 0.5");
        Assert.Equal(Direction.Right, arrows[0].moveDirection);
        // The output is kept because the MakeWay achievement message is printed when the ball
        // moves through the arrow.
        string log = Play.Do("tap 3 4", "wait 0.3", "key UpArrow");
        At(3, 1, Ball);
        // Once the ball has passed, arrow 0's sprite is hidden and its wall object is shown, so
        // the arrow now blocks like a wall.
        Assert.False(arrows[0].GetComponent<SpriteRenderer>().enabled);
        Assert.True(arrows[0].editorControl.components.wall.activeSelf);
        Assert.Contains("MakeWay incremented", log);
        // Control is back: Up -> Left; then Down and Right face walls and are turned past.
        Play.Do("tap 3 4", "wait 0.3", "tap 4 1", "wait 0.5");
        Assert.Equal(Direction.Left, arrows[1].moveDirection);
        // The one-second wait gives time for both skipped directions to be passed over before the
        // direction is checked.
        Play.Do("tap 4 1", "wait 1");
        Assert.Equal(Direction.Up, arrows[1].moveDirection);
        // Arrow 1 now points up, so moving right from (3,1) enters (4,1) and is sent on one more
        // tile to (4,2).
        Play.Do("key RightArrow");
        At(4, 2, Ball);
    }

    [Fact]
    public void TeleportPutsTheBallOnItsPairAndOneTileOn()
    {
        Play.StartLevel(51);
        string log = Play.Do("tap 3 4", "wait 0.3", "key UpArrow");
        At(4, 2, Ball); // into T at (2,1), out of t at (4,1), on up
        Assert.Equal(4, LevelSelection.Instance.FxdMvesCount);
        Assert.Contains("Portalist incremented", log);
    }

    [Fact]
    public void LasersSwitchEverySecondAfterTwoAndTouchingOneFailsTheLevel()
    {
        Play.StartLevel(81);
        // The tutorial switches the lasers off at its down and on again at its left.
        Play.Do("tap 3 4", "wait 0.3", "key DownArrow", "tap 3 4", "wait 0.3", "key LeftArrow");
        // Laser0 and Laser2 alternate. After the tutorial's left, Laser0 is off and Laser2 on; two
        // seconds later they have swapped, and one second after that they are back.
        Assert.True(!Play.Active("Laser0") && Play.Active("Laser2"));
        Play.Do("wait 2");
        Assert.True(Play.Active("Laser0") && !Play.Active("Laser2"));
        Play.Do("wait 1");
        Assert.True(!Play.Active("Laser0") && Play.Active("Laser2"));
        // Output is captured here because the Mortem achievement message is printed when the ball
        // dies on the lit cell.
        string log = Play.Do("key RightArrow", "key RightArrow", "wait 0.6"); // into the lit cell (4,1)
        Assert.True(Play.Active("RetryPanel"));
        // Failing the level disables CircleController, which is checked again in the hint video
        // test.
        Assert.False(CircleController.Instance.enabled);
        Assert.Contains("Mortem incremented", log);
    }

    [Fact]
    public void MovingTileRunsAlongItsColumnAndStopsOnceSteppedOn()
    {
        Play.StartLevel(111);
        // The column is chosen by each block's parent x position, and a tinted block is the red
        // tile.
        Block[] column = LevelSelection.Instance.Level[111].GetComponentsInChildren<Block>()
            .Where(b => b.transform.parent.position.x == 3).ToArray();
        var rows = new HashSet<float>();
        for (int i = 0; i < 8; i++)
        {
            Play.Do("wait 0.25");
            // Sampled every 0.25 s for two seconds in all, the column never shows more than one
            // red tile at once.
            Assert.True(column.Count(b => b.tinted) <= 1);
            rows.UnionWith(column.Where(b => b.tinted).Select(b => b.transform.parent.position.y));
        }
        // At least three distinct rows over the eight samples shows that the red tile travels
        // along the column rather than flashing in place.
        Assert.True(rows.Count >= 3, "the red tile visited rows " + string.Join(",", rows));
        // The short waits between the up moves and the final two-second waits let each move and
        // the tile's motion settle before the position is read.
        Play.Do("tap 3 4", "wait 0.3", "key UpArrow", "wait 0.2", "key UpArrow", "wait 0.2", "key UpArrow", "wait 2",
            "key RightArrow", "wait 2");
        At(3, 3, Ball);
        // No block in the column is still tinted, so the moving tile stopped and went white once
        // the ball landed on it.
        Assert.DoesNotContain(column, b => b.tinted);
        Assert.True(Play.Active("LvlCompletedPanel"));
    }

    [Fact]
    public void HintWalksTheGhostBallOverTheSolutionThenRestartsTheLevel()
    {
        Play.StartLevel(51);
        Play.Do("tap 3 4", "wait 0.3", "key UpArrow", "call HUD.HintActivate"); // the tutorial has handed back
        GameObject ghost = HUD.Instance.HintArrow;
        // HintNumber starts at 6 after launch and activating a hint takes one, leaving 5. HintText
        // shows one less than HintNumber, so it reads 4 (launch shows 6 and "5" in the same way).
        Assert.Equal(5, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal("4", HUD.Instance.HintText.text);
        // While the hint plays, the ghost ball stands in for the player, whose object is hidden.
        Assert.True(ghost.activeSelf && !LevelSelection.Instance.Player.activeSelf);
        Assert.Equal(3, Play.RedTiles(51)); // restarted
        // The ghost starts on the level's starting tile (2,0), the same tile the ball returns to
        // at the end.
        At(2, 0, ghost.transform.position);
        // Each tap followed by a one-second wait moves the ghost one step along the solution:
        // (2,0), then through the portal to (4,2), then (3,2), then (2,2).
        Play.Do("tap 0 0", "wait 1"); // into the portal: two targets at once
        At(4, 2, ghost.transform.position);
        Play.Do("tap 0 0", "wait 1");
        At(3, 2, ghost.transform.position);
        Play.Do("tap 0 0", "wait 1");
        At(2, 2, ghost.transform.position);
        // After the last step, all three red tiles have been turned white by the ghost's path.
        Assert.Equal(0, Play.RedTiles(51));
        Play.Do("tap 0 0", "wait 1"); // past the last target: the hint ends
        Assert.False(ghost.activeSelf);
        Assert.True(LevelSelection.Instance.Player.activeSelf && CircleController.Instance.enabled);
        // Ending the hint restores the ball to the start and re-tints the three tiles. HintNumber
        // is still 5, so the hint was charged once, at activation.
        At(2, 0, Ball);
        Assert.Equal(3, Play.RedTiles(51));
        Assert.Equal(5, PlayerPrefs.GetInt("HintNumber"));
    }

    // Refusals, and DeactivateHint
    [Fact]
    public void HintIsRefusedDuringATutorialAndOnTheLastHintCanBeCalledOffAndTintsMovingTiles()
    {
        Play.StartLevel(51);
        // Level 51's tutorial is still running here, so activation is refused: no ghost appears
        // and HintNumber keeps its launch value of 6.
        Play.Do("call HUD.HintActivate");
        Assert.False(HUD.Instance.HintArrow.activeSelf);
        Assert.Equal(6, PlayerPrefs.GetInt("HintNumber"));
        Play.StartLevel(3);
        // HintNumber 1 is the last hint. Activation is refused and the count does not drop.
        PlayerPrefs.SetInt("HintNumber", 1);
        Play.Do("call HUD.HintActivate");
        Assert.False(HUD.Instance.HintArrow.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HintNumber"));
        PlayerPrefs.SetInt("HintNumber", 2);
        // With 2 hints, the hint starts, takes one step, and is then called off with
        // DeactivateHint. The final wait lets the call-off finish.
        Play.Do("call HUD.HintActivate", "tap 0 0", "wait 1", "call HintMovement.DeactivateHint", "wait 1");
        Assert.False(HUD.Instance.HintArrow.activeSelf);
        // Calling the hint off still spends it (2 becomes 1), and level 3's four red tiles come
        // back.
        Assert.Equal(1, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal(4, Play.RedTiles(3));
        // The controls are returned after the call-off, so an up move goes one tile from the start
        // to (3,1).
        Play.Do("key UpArrow");
        At(3, 1, Ball);
        Play.StartLevel(112);
        Play.Do("call HUD.HintActivate");
        // On level 112, activating a hint tints the first child block under the HintDynamicTile's
        // parent.
        Assert.True(Play.Get<HintDynamicTile>().transform.parent.GetChild(0).GetComponent<Block>().tinted);
    }

    [Fact]
    public void OnTheLastHintTheRefillShowsAndAddsAHintAfterThirtyMinutes()
    {
        Play.Launch();
        PlayerPrefs.SetInt("HintNumber", 1);
        Play.Do("wait 0.1");
        // Within 0.1 s of HintNumber reaching 1, both the video and the buy buttons show and
        // GenerateHint is set to 1.
        Assert.True(HUD.Instance.G_video.activeSelf && HUD.Instance.g_buy.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GenerateHint"));
        // HintPressTimer holds a DateTime in its ToBinary form, written as a string. Backdating it
        // by 15 minutes gives a fill of about 15/30 = 0.5, so no hint is added yet.
        PlayerPrefs.SetString("HintPressTimer", System.DateTime.Now.AddMinutes(-15).ToBinary().ToString());
        Play.Do("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("HintNumber"));
        Assert.InRange(HUD.Instance.HintTimerImg.fillAmount, 0.45f, 0.55f);
        // Backdating it by 31 minutes passes the 30-minute mark, so one hint is added (1 becomes
        // 2, and the text reads "1"), and both refill buttons hide.
        PlayerPrefs.SetString("HintPressTimer", System.DateTime.Now.AddMinutes(-31).ToBinary().ToString());
        Play.Do("wait 0.1");
        Assert.Equal(2, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal("1", HUD.Instance.HintText.text);
        Assert.False(HUD.Instance.G_video.activeSelf || HUD.Instance.g_buy.activeSelf);
    }

    // The rewarded video and VideoWatch
    [Fact]
    public void RewardedVideoOnTheLastHintAddsOneAndGivesTheControlsBack()
    {
        Play.StartLevel(3);
        PlayerPrefs.SetInt("HintNumber", 1);
        // Level 3 allows 6 moves, and these six alternating moves use them all. The one-second
        // wait lets the out-of-moves state set in.
        Play.Do("key UpArrow", "key DownArrow", "key UpArrow", "key DownArrow", "key UpArrow", "key DownArrow", "wait 1");
        Assert.False(CircleController.Instance.enabled); // out of moves
        // A rewarded video on the last hint adds one (1 becomes 2) and re-enables the controls
        // that running out of moves had disabled.
        Play.Do("call HUD.HintVideo");
        Assert.Equal(2, PlayerPrefs.GetInt("HintNumber"));
        Assert.Equal("1", HUD.Instance.HintText.text);
        Assert.True(CircleController.Instance.enabled);
        Assert.Contains("not ready", Play.Do("call HUD.HintVideo", "dialog OK")); // played: fetched anew
        Play.Do("call HUD.HintVideo");
        Assert.Equal(2, PlayerPrefs.GetInt("HintNumber")); // only on the last hint
        // VideoWatch leaves FixedMoves at 4 and turns the timer and the swipe controls back on.
        Play.Do("call HUD.VideoWatch");
        Assert.Equal(4, LevelSelection.Instance.FixedMoves);
        Assert.True(LevelSelection.Instance.Timerbool && Play.Get<SwipeControls>().enabled);
    }

    // Level 1
    [Fact]
    public void LevelOneTutorialStepsOnWithTapsAndItsMovesToTheWin()
    {
        Play.StartLevel(1);
        string[] text = Play.Get<Tut_Swipe_Interface>().Level1_Text;
        Play.Do("key LeftArrow");
        At(4, 1, Ball); // no move before the first tap
        // Before the first tap, the tutorial holds on text 0 and ignores the left move.
        Assert.Equal(text[0], TutorialText);
        Play.Do("tap 3 4", "wait 0.2");
        Assert.Equal(text[1], TutorialText);
        Play.Do("key LeftArrow", "key RightArrow");
        At(3, 1, Ball); // only the hand's way
        // The text jumps from 1 to 3 over these two moves, so text 2 is only shown between them.
        Assert.Equal(text[3], TutorialText);
        Play.Do("key DownArrow");
        Assert.Equal(text[4], TutorialText);
        Play.Do("tap 3 4", "wait 0.2");
        Assert.Equal(text[5], TutorialText);
        Play.Do("key LeftArrow", "key RightArrow");
        Assert.Equal(text[6], TutorialText);
        Play.Do("wait 1");
        Assert.True(Play.Active("LvlCompletedPanel"));
        // Winning level 1 raises LevelNumber to 2.
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNumber"));
    }

    // The first steps of the tutorials of levels 9, 21, 51, 81 and 111
    [Fact]
    public void MechanicTutorialsAllowTheirFirstStepOnlyAfterTheTap()
    {
        // Each tuple gives the level, its first tutorial input, and the Level1_Text index expected
        // once that input is accepted. Level 111's text stays at index 1.
        foreach (var (level, step, after) in new[] { (9, "key UpArrow", 2), (21, "tap 2 1", 2), (51, "key UpArrow", 2),
            (81, "key DownArrow", 2), (111, "key UpArrow", 1) })
        {
            Play.StartLevel(level);
            Tut_Swipe_Interface tut = Play.Get<Tut_Swipe_Interface>();
            Vector3 start = Ball;
            // Level 21's first step is a tap on an arrow, which does not move the ball, so there
            // progress is the arrow turning Right. Every other level checks that the ball has left
            // its start.
            System.Func<bool> stepped = level == 21 ? () => tut.Translator[0].moveDirection == Direction.Right
                : () => Ball != start;
            Play.Do(step, "wait 0.5");
            // Before the tap, the text is still index 0 and the input has had no effect.
            Assert.Equal(tut.Level1_Text[0], TutorialText);
            Assert.False(stepped(), "level " + level);
            Play.Do("tap 3 4", "wait 0.3");
            Assert.Equal(tut.Level1_Text[1], TutorialText);
            Play.Do(step, "wait 0.5");
            Assert.Equal(tut.Level1_Text[after], TutorialText);
            Assert.True(stepped(), "level " + level);
        }
    }

    // The later steps of levels 21 and 81 that ask for a tap
    [Fact]
    public void TapStepsRefuseTheMoveUntilTheTap()
    {
        // Each tuple gives the level, the inputs that reach a tap step, the text index expected
        // there, the input that must be refused, and the input tried after the tap.
        foreach (var (level, before, text, refused, next) in new[] {
            (21, new[] { "tap 3 4", "wait 0.3", "tap 2 1", "wait 0.3", "tap 3 4", "wait 0.3", "key UpArrow" }, 5, "key UpArrow", "key UpArrow"),
            (81, new[] { "tap 3 4", "wait 0.3", "key DownArrow" }, 2, "key DownArrow", "key LeftArrow") })
        {
            Play.StartLevel(level);
            Play.Do(before);
            Assert.Equal(Play.Get<Tut_Swipe_Interface>().Level1_Text[text], TutorialText);
            Vector3 at = Ball;
            Play.Do(refused, "wait 0.5");
            // The refused input leaves the ball exactly where it was, even after half a second.
            Assert.Equal(at, Ball);
            Play.Do("tap 3 4", "wait 0.3", next, "wait 0.5");
            Assert.NotEqual(at, Ball);
        }
    }

    [Fact]
    public void OkButtonTutorialOnLevelTwoWalksItsNineSteps()
    {
        Play.StartLevel(2);
        LevelTutorials tut = Play.Get<LevelTutorials>();
        string[] dialog = tut.dialog;
        // Checks the step counter, the shown dialog and the OK button's visibility together at
        // each point.
        void Step(int step, string text, bool ok)
        {
            Assert.Equal(step, tut.step);
            Assert.Equal(text, tut.tutText.text);
            Assert.Equal(ok, tut.tutButton.activeSelf);
        }
        // Before the first OK, the left move is ignored and the ball stays at (4,1).
        Play.Do("key LeftArrow");
        At(4, 1, Ball);
        Step(1, dialog[1], true);
        Play.Do("call LevelTutorials.Ok");
        Step(2, dialog[2], false);
        Play.Do("key DownArrow", "key LeftArrow");
        At(3, 1, Ball);
        Step(3, dialog[3], true);
        Play.Do("call LevelTutorials.Ok");
        Step(4, dialog[4], false);
        Play.Do("key DownArrow");
        // A single down takes the step from 4 to 6, so from here the step number and the dialog
        // index no longer match.
        Step(6, dialog[5], true);
        Play.Do("call LevelTutorials.Ok");
        // Steps 7 and 8 both show dialog 2 again without an OK button.
        Step(7, dialog[2], false);
        Play.Do("key LeftArrow");
        Step(8, dialog[2], false);
        Play.Do("key RightArrow", "wait 1");
        Assert.Equal(9, tut.step);
        Assert.False(tut.tutorialCanvas.activeSelf);
        Assert.True(Play.Active("LvlCompletedPanel"));
    }

    [Fact]
    public void TutorialPagesStepWithinTheirBoundsAndSpellPageZeroWordByWord()
    {
        Play.Launch();
        TutorialsLvlSelControl pages = TutorialsLvlSelControl.Instance;
        // The 1.5-second wait gives time for page 0 to open and its text to start appearing.
        Play.Do("call HUD.ShowHomeTutorial", "wait 1.5");
        Assert.True(pages.Tutorial[0].activeInHierarchy);
        Assert.StartsWith("Slide the ball", pages.text.text);
        // The label already starts with the page's first words but is not yet the full text,
        // because the text is spelled out word by word.
        Assert.NotEqual(pages.tutText[0], pages.text.text);
        Assert.True(pages.nextButton.activeSelf && !pages.prevButton.activeSelf);
        // Four more seconds are enough for the full text 0 to be shown.
        Play.Do("wait 4");
        Assert.Equal(pages.tutText[0], pages.text.text);
        // Six Next calls from page 0 reach page 6. There the Next button hides, so page 6 is the
        // upper bound.
        for (int i = 0; i < 6; i++)
        {
            Play.Do("call TutorialsLvlSelControl.NextLevelControl");
        }
        Assert.True(pages.Tutorial[6].activeSelf && !pages.Tutorial[5].activeSelf);
        Assert.True(!pages.nextButton.activeSelf && pages.prevButton.activeSelf);
        Play.Do("call TutorialsLvlSelControl.PrevLevelsControl");
        Assert.True(pages.Tutorial[5].activeSelf && pages.nextButton.activeSelf);
        // Hiding the tutorial returns to home and deactivates the page that was showing.
        Play.Do("call HUD.HideTutorial");
        Assert.True(HUD.Instance.Home.activeSelf && !HUD.Instance.TutorialObj.activeSelf);
        Assert.False(pages.Tutorial[5].activeSelf);
        // Opened from the world panel, page 3 shows on its own without Next or Prev, and hiding it
        // returns to the world panel instead of home.
        Play.Do("call HUD.LvlSelection", "wait 1", "call HUD.ShowTutorailFrmWorld_2 3");
        Assert.True(pages.Tutorial[3].activeInHierarchy && !HUD.Instance.WorldPanel.activeSelf);
        Assert.False(pages.nextButton.activeSelf || pages.prevButton.activeSelf);
        Play.Do("call HUD.HideTutorial");
        Assert.True(HUD.Instance.WorldPanel.activeSelf && !HUD.Instance.TutorialObj.activeSelf);
    }

    // The world 1 tutorial's pages 1 and 2
    [Fact]
    public void WorldOneTutorialNextGoesFromPageOneToPageTwo()
    {
        Play.Launch();
        TutorialsLvlSelControl pages = TutorialsLvlSelControl.Instance;
        Play.Do("call HUD.LvlSelection", "wait 1", "call HUD.ShowTutorailWorld_1");
        // The world 1 tutorial opens on page 1 with no Prev button.
        Assert.True(pages.Tutorial[1].activeInHierarchy && !pages.prevButton.activeSelf);
        Play.Do("call TutorialsLvlSelControl.NextLevelControl");
        // Next moves to page 2, where Next hides, so this tutorial has only pages 1 and 2.
        Assert.True(pages.Tutorial[2].activeSelf && !pages.Tutorial[1].activeSelf);
        Assert.True(!pages.nextButton.activeSelf && pages.prevButton.activeSelf);
    }

    // The first launch's pop-up
    [Fact]
    public void PopUpSpellsItsTextWordByWordPagesWithinItsBoundsAndCloses()
    {
        Play.Launch();
        TutorialsLvlSelControl1 popUp = TutorialsLvlSelControl1.Instance;
        Play.Do("wait 1.5");
        // After 1.5 s the pop-up's text has begun but is not yet complete, because it is spelled
        // out word by word.
        Assert.StartsWith("Welcome: light", popUp.text.text);
        Assert.NotEqual(popUp.tutText[0], popUp.text.text);
        Play.Do("call TutorialsLvlSelControl1.NextLevelControl");
        Assert.True(Play.Active("PopUpPage1") && popUp.nextButton.activeSelf && popUp.prevButton.activeSelf);
        Play.Do("call TutorialsLvlSelControl1.PrevLevelsControl");
        Assert.True(Play.Active("PopUpPage0") && popUp.nextButton.activeSelf && !popUp.prevButton.activeSelf);
        // TutFrmLvl 3 shows pop-up page 3 without the black background or the text object.
        Play.Do("call TutorialsLvlSelControl1.TutFrmLvl 3", "wait 0.1");
        Assert.True(Play.Active("PopUpPage3") && !popUp.BlackBgPng.activeSelf && !popUp.TextGameObject.activeSelf);
        // TutAtLevel_1 treats page 1 as the first page, so Prev is hidden there.
        Play.Do("call TutorialsLvlSelControl1.TutAtLevel_1");
        Assert.True(Play.Active("PopUpPage1") && popUp.nextButton.activeSelf && !popUp.prevButton.activeSelf);
        // Next then Prev comes back to page 1, still without Prev, so the lower bound holds in
        // this mode.
        Play.Do("call TutorialsLvlSelControl1.NextLevelControl", "call TutorialsLvlSelControl1.PrevLevelsControl");
        Assert.True(Play.Active("PopUpPage1") && popUp.nextButton.activeSelf && !popUp.prevButton.activeSelf);
        Play.Do("call TutorialsLvlSelControl1.TutClosePopUp");
        Assert.False(Play.Active("PopUpClose"));
    }
}
