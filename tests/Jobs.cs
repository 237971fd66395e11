/*
 * xUnit tests that play the game only through Game.Run's text commands, then read back the printed
 * screen, the static GameManager.instance and objects found by tag. The constructor runs before
 * each test, reloading the main menu with Game.Start and emptying the list of played sounds, which
 * Start leaves alone. At 0.1 s a frame, frames 10 is one second of game time, and that sets the
 * numbers the tests expect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the game as the example does and plays it with the example's commands.
public class Jobs {

    public Jobs() {
        Game.Start();
        AudioSource.played.Clear();
    }

    /// <summary>
    /// Runs the commands in order and joins their outputs.
    /// </summary>
    static string Run(params string[] commands) {
        return string.Concat(commands.Select(Game.Run));
    }

    /// <summary>
    /// The first live hero, or null when none is on the level.
    /// </summary>
    static GameObject Hero() {
        return GameObject.FindGameObjectWithTag("Hero");
    }

    [Fact]
    public void MainMenuStartsTheLevelAndQuits() {
        // A to D are bound only when the level is built, so A is not there on the menu; Start then
        // builds the level.
        Assert.Contains("no button A on the screen", Run("press A", "press Start"));
        Assert.True(GameManager.instance);
        // Reloading the menu rebinds Quit to the menu's own handler.
        Game.Start();
        Run("press Quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void CameraPansAtTheEdgeAndZoomsWithinBounds() {
        // The mouse at the top right corner pans toward +x and +z, and at the bottom left toward
        // -x and -z; after 3 and 6 seconds the camera sits at 60 and -60, and scrolling far each
        // way leaves sizes 5 and 20, the bounds the test expects.
        Assert.Contains("camera at (60.0, 30.0, 60.0) size 5", Run("press Start", "mouse 799 599", "frames 30", "scroll 100", "frames 1", "show"));
        Assert.Contains("camera at (-60.0, 30.0, -60.0) size 20", Run("mouse 0 0", "frames 60", "scroll -100", "frames 1", "show"));
    }

    [Fact]
    public void ClickOnTheFloorPlacesTheChosenMinionForItsCost() {
        // Skeleton is B; a click at (160, 340) lands on the floor at (-12, -1, 2), and its 1500
        // cost leaves 8500 of the 10000 treasure.
        Assert.Contains("Skeleton [Minion] at (-12.0, -1.0, 2.0)", Run("press Start", "frames 1", "press B", "click 160 340", "frames 1", "show"));
        Assert.Equal(8500, GameManager.instance.Treasure);
        // At the screen centre the ray meets the treasure box before the floor, and the test
        // expects no minion there.
        Run("click 400 300", "frames 1");
        GameManager.instance.Treasure = 1500;
        // With treasure equal to the 1500 cost, the test expects no second minion and nothing
        // spent.
        Run("click 160 340", "frames 1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Minion"));
        Assert.Equal(1500, GameManager.instance.Treasure);
    }

    [Fact]
    public void HudShowsStateTreasureAndHeroesDefeated() {
        Assert.Contains("Game state: RUNNING\nTreasure left: 10000\nHeroes defeated: 0/4\n", Run("press Start", "frames 1", "show"));
    }

    [Fact]
    public void HeroesComeOneByOneUntilTheGameIsWon() {
        Run("press Start", "frames 1");
        GameManager.instance.Treasure = 100000;
        // Seventy one-second samples; Distinct keeps the first appearance of each, so the string
        // gives the order of phases, and many would mean two heroes at once.
        string waves = string.Join(" ", Enumerable.Range(0, 70).Select(i => {
            Run("frames 10");
            return GameObject.FindGameObjectsWithTag("Hero").Length > 1 ? "many" : Hero() ? Hero().name : "none";
        }).Distinct());
        Assert.Equal("Squire Knight Paladin Champion none", waves);
        // The HUD labels come first, and the panel's game-over text after them.
        Assert.Matches("Game state: WON\n.*\nHeroes defeated: 0/4\nYou won!\nHeroes defeated: 0/4\n", Run("show"));
    }

    [Fact]
    public void HeroWaitsThenWalksToEachWaypointAndLeaves() {
        Run("press Start");
        // Sixteen one-second samples of the first hero's name, position and animator trigger.
        string walk = string.Join(" ", Enumerable.Range(0, 16).Select(i => {
            Run("frames 10");
            return Hero().name + Hero().transform.position + Hero().GetComponent<Animator>().trigger;
        }));
        Assert.Matches(@"^Squire\(-15.0, 0.0, 0.0\)idle .*run.* Squire\(-8.0, 0.0, 0.0\)idle .*run.* Squire\(0.0, 0.0, 0.0\)idle"
            + @" .*run.* Squire\(12.0, 0.0, 0.0\)idle .*Knight\(-15.0, 0.0, 0.0\)idle$", walk);
    }

    [Fact]
    public void MinionGoesAfterTheHeroAndTheyFight() {
        // A click at (140, 340) places the minion at (-13, -1, 2); 2.6 seconds later it stands
        // within 2 of the Squire.
        Run("press Start", "frames 1", "click 140 340", "frames 26");
        GameObject minion = GameObject.FindGameObjectWithTag("Minion");
        Assert.True(Vector3.Distance(minion.transform.position, Hero().transform.position) < 2);
        // A strike a second each, whatever the frame rate: the Goblin's 15 three times, the Squire's 10 twice.
        Assert.Equal(55, Hero().GetComponent<EntityProperties>().Health);
        Assert.Equal(130, minion.GetComponent<EntityProperties>().Health);
    }

    [Fact]
    public void EntitiesDieAtNoHealthAndOnlyHeroesPay() {
        Run("press Start", "frames 1", "click 160 340", "frames 1");
        Hero().GetComponent<EntityProperties>().Health = 0;
        GameObject.FindGameObjectWithTag("Minion").GetComponent<EntityProperties>().Health = 0;
        string screen = Run("frames 1", "show");
        // After the 1000 Goblin the treasure is 9000; the test expects the Squire's death to add
        // 200 and the Goblin's to add nothing, with two dong sounds.
        Assert.Contains("Treasure left: 9200\nHeroes defeated: 1/4\nsounds: dong dong\n", screen);
        Assert.DoesNotContain("Squire", screen);
        Assert.DoesNotContain("Goblin", screen);
    }

    [Fact]
    public void HeroAtTheTreasureStealsEverySecondUntilLost() {
        Run("press Start", "frames 1");
        // At the origin the hero is inside the treasure box; the test expects 1000 taken in the
        // first 1.1 seconds and the rest 0.2 seconds later, which loses the game.
        Hero().transform.position = Vector3.zero;
        GameManager.instance.Treasure = 2000;
        Run("frames 11");
        Assert.Equal(1000, GameManager.instance.Treasure);
        Assert.Contains("Game state: LOST\nTreasure left: 0\nHeroes defeated: 0/4\nYou Lost\nTreasure remaining: 0\n", Run("frames 2", "show"));
    }

    [Fact]
    public void GameOverPanelRestartsTheLevelOrQuits() {
        Run("press Start", "frames 1");
        Assert.Contains("no button Restart on the screen", Run("press Restart"));
        AudioController kept = AudioController.instance;
        GameManager.instance.Treasure = 0;
        // Treasure 0 ends the game and shows the panel, so Restart is on the screen.
        Run("frames 1", "press Restart", "frames 1");
        // The AudioController kept through the reload is still the instance after it, and only one
        // exists although the level builds another.
        Assert.True(kept == AudioController.instance);
        Assert.Contains("Game state: RUNNING\nTreasure left: 10000\n", Run("show"));
        Assert.Single(Object.FindObjectsOfType(typeof(AudioController)));
        GameManager.instance.Treasure = 0;
        Run("frames 1", "press Quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void HeroOnTheSwitchDestroysItAndOpensTheDoor() {
        // Nine seconds bring the Squire to the switch: it is destroyed with a ding, and the door
        // stands 3 further along z.
        string screen = Run("press Start", "frames 90", "show");
        Assert.Contains("sounds: ding\n", screen);
        Assert.DoesNotContain("Switch", screen);
        Assert.Contains("Door [Untagged] at (-8.0, 0.0, 7.0)", screen);
    }

    [Fact]
    public void SwitchSpinsAndExitDrawsItsGizmo() {
        string screen = Run("press Start", "frames 18", "show");
        // After 1.8 seconds the switch has turned 90 degrees about y; sin and cos of 45 degrees
        // are both about 0.71.
        Assert.Contains("Switch [Switch] at (-8.0, 0.0, 0.0) rotation (0.00, 0.71, 0.00, 0.71)", screen);
        Assert.Contains("gizmo: cube at (12.0, 0.0, 0.0) size (1.0, 1.0, 1.0) RGBA(1.000, 0.000, 0.000, 1.000)", screen);
    }
}
