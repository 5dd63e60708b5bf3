/*
 * xUnit tests that build a scene from the game's scripts through the World base class, advance
 * simulated time with Run and then check positions, tags, colours, counts and flags. Several tests
 * chain many steps, so each later assertion depends on the time already run and on the objects
 * left by earlier steps. Managers are read through their static instances (GameManager.gm,
 * OvniManager.bm, ShotManager.shm, HexagonManager.hm, FreezeManager.fm, ScoreManager.sm) rather
 * than looked up in the scene.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : World
{
    /// <summary>
    /// Reads the private instance field timeSpawn from the EnemiesSpawn instance by reflection, so
    /// renaming that field or changing its type away from float makes every test using SpawnGap
    /// throw.
    /// </summary>
    private static float SpawnGap => (float)typeof(EnemiesSpawn).GetField("timeSpawn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EnemiesSpawn.bs);

    [Fact]
    public void ReadyShowsThenTheSaucersStartAndTheClockRunsDownToZero()
    {
        var gm = Game();
        // At 1.9 s the ready sign is still up, the clock has not moved from 60 and no saucer
        // exists; by 2.1 s all three have changed, so the ready phase ends between those times.
        Run(1.9f);
        Assert.True(gm.ready.activeSelf);
        Assert.Equal(60, gm.time);
        Assert.Empty(All<Ovni>());
        Run(0.2f);
        Assert.False(gm.ready.activeSelf);
        Assert.Single(All<Ovni>());
        // A clock between 59.9 and 59.99 means it has run for more than 0.01 s but at most 0.1 s
        // of the 2.1 s.
        Assert.InRange(gm.time, 59.9f, 59.99f);
        // 0.5 s left plus 1 s of running must end at exactly 0, not at -0.5: the clock stops at
        // zero.
        gm.time = 0.5f;
        Run(1);
        Assert.Equal(0, gm.time);
    }

    [Fact]
    public void SaucersStepDownAndAreLetGoOneAfterAnother()
    {
        Game();
        Run(2.1f);
        var first = All<Ovni>().Single().gameObject;
        // The first saucer appears at y 7 at some x within ±7.05, the same bound the player is
        // held to.
        Assert.InRange(first.transform.position.x, -7.05f, 7.05f);
        Assert.Equal(7, first.transform.position.y);
        Run(1);
        // From y 7 to 6.5 after one second; five more seconds bring it to 4, i.e. 0.5 per step
        // over six steps.
        Assert.Equal(6.5f, first.transform.position.y);
        Assert.Equal("Untagged", first.tag);
        Run(5);
        Assert.Equal(4, first.transform.position.y);
        // Only on reaching y 4 is the saucer tagged Ovni, listed by OvniManager and given a
        // vertical velocity, which is what releasing it means.
        Assert.Equal("Ovni", first.tag);
        Assert.Equal(new[] { first }, OvniManager.bm.ovnis);
        Assert.NotEqual(0, first.GetComponent<Rigidbody2D>().velocity.y);
        // The total run is 11.9 s with one saucer and 12.2 s with two, so the next saucer arrives
        // between those times.
        Run(3.8f);
        Assert.Single(All<Ovni>());
        Run(0.3f);
        Assert.Equal(2, All<Ovni>().Length);
    }

    [Fact]
    public void EachCaughtFlagOpensALevelWithAShorterGapAndANewBackground()
    {
        var gm = Game();
        var background = All<BackgroundsChange>().Single().GetComponent<Image>();
        // One step before the loop lets the level start before flagsCatched is raised.
        Run(Step);
        foreach (var gap in new[] { 3f, 2.9f, 2.8f })
        {
            // The sprite is cleared each round so the NotNull check proves the background was set
            // again for the new level.
            background.sprite = null;
            gm.flagsCatched++;
            Run(Step);
            // Each caught flag shortens the spawn gap by 0.1: 3, then 2.9, then 2.8, compared to
            // three decimal places.
            Assert.Equal(gap, SpawnGap, 3);
            Assert.NotNull(background.sprite);
        }
    }

    [Fact]
    public void TheBackgroundLightsTheFlagOfItsCountryAndAnUnlistedOneNone()
    {
        var flags = Linked(new GameObject("FlagManager").AddComponent<FlagManager>());
        var background = Background("BRA");
        Run(Step);
        Assert.Equal("BRA", background.GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "bra" }, Lit(flags));

        // The flag lit by the first background is switched off first, so the empty result shows
        // that XYZ lit nothing rather than that bra stayed on.
        flags.bra.SetActive(false);
        background.backgrounds = new[] { Art("XYZ") };
        background.BackGroundChange();
        Assert.Empty(Lit(flags));
    }

    [Fact]
    public void ThePlayerMovesWhileHeldStopsOnReleaseAndStaysOnThePlayfield()
    {
        Game();
        var player = All<Player>().Single();
        var motor = player.motor;
        Touch("Right", true);
        Assert.True(motor.isPlaying);
        Run(1);
        // One second of holding Right moves the player to x 5 (to one decimal place), and
        // releasing keeps him there.
        Assert.Equal(5, player.transform.position.x, 1);
        Touch("Right", false);
        Assert.False(motor.isPlaying);
        Run(1);
        Assert.Equal(5, player.transform.position.x, 1);
        Touch("Left", true);
        Run(4);
        // Four seconds of holding Left would pass the edge, so the player is stopped exactly at
        // -7.05.
        Assert.Equal(-7.05f, player.transform.position.x);
        Touch("Left", false);

        // While paused, a touch on Right does not start the motor sound.
        GameManager.gm.GamePause();
        Touch("Right", true);
        Assert.False(motor.isPlaying);
    }

    [Fact]
    public void PauseHaltsTheGameUntilResumedAndDoesNothingWhileReadyShows()
    {
        var gm = Game();
        Run(1);
        // At 1 s the ready sign still shows, so this tap must not open the pause screen; the tap
        // at 2.5 s does.
        Tap("Pause");
        Assert.False(gm.pauseObject.activeSelf);
        Run(1.5f);
        Tap("Pause");
        Assert.True(gm.pauseObject.activeSelf);
        Assert.True(gm.noPause.activeSelf);
        float time = gm.time;
        Run(1);
        // While paused the clock stays exactly where it was; after NoPause it runs down again.
        Assert.Equal(time, gm.time);

        Tap("NoPause");
        Assert.False(gm.pauseObject.activeSelf);
        Assert.False(gm.noPause.activeSelf);
        Run(1);
        Assert.True(gm.time < time);
    }

    [Fact]
    public void TheShotLeavesOneAtATimeWhileHeldAndItsIconShows()
    {
        Game();
        var icons = Shooting();
        Touch("Shot", true);
        Run(0.5f);
        var shot = All<ShotBalaFuego>().Single();
        // The first shot leaves at x 0 and the fire-ball icon is shown as the current weapon.
        Assert.Equal(0, shot.transform.position.x);
        Assert.True(icons.balaFuegoShot.activeSelf);

        // DestroyShot with Shot held lets a second shot leave within one step; the count of 2
        // shows the first shot object still exists.
        ShotManager.shm.DestroyShot();
        Run(Step);
        Assert.Equal(2, All<ShotBalaFuego>().Length);
        Touch("Shot", false);
        // With Shot released, the same call fires nothing, so the count stays at 2.
        ShotManager.shm.DestroyShot();
        Run(Step);
        Assert.Equal(2, All<ShotBalaFuego>().Length);
    }

    [Fact]
    public void TheShotRisesLeavingSmokeAndAtTheRoofTurnsRedThenGoes()
    {
        Game();
        Shooting();
        var shot = Fire();
        Run(1);
        float y = shot.transform.position.y;
        // Starting at -3.5, the shot has risen 4 units in one second, compared with no decimal
        // places, and has left 16 to 21 smoke pieces.
        Assert.Equal(-3.5f + 4, y, 0);
        Assert.InRange(shot.fires.Count, 16, 21);

        // Touching the roof stops the shot where it is; it turns red between 0.9 s and 1.1 s after
        // the hit, and so does every smoke piece.
        Hit(shot, Make("Roof", 0, 5, "Roof"));
        Run(0.9f);
        Assert.Equal(y, shot.transform.position.y, 1);
        // The oldest smoke piece stays low, below -3.3, near where the shot started.
        Assert.True(shot.fires[0].transform.position.y < -3.3f);
        Assert.NotEqual(Color.red, shot.GetComponent<SpriteRenderer>().color);
        Run(0.2f);
        Assert.Equal(Color.red, shot.GetComponent<SpriteRenderer>().color);
        Assert.All(shot.fires, f => Assert.Equal(Color.red, f.GetComponent<SpriteRenderer>().color));
        // Shot is held while the red shot remains: at 1.9 s after the hit only the old shot
        // exists, and at 2.1 s it is gone and a single new one has replaced it.
        Touch("Shot", true);
        Run(0.8f);
        Assert.Single(All<ShotBalaFuego>());
        Run(0.2f);
        Assert.False(shot);
        Assert.Single(All<ShotBalaFuego>());
    }

    [Fact]
    public void AHitSplitsASaucerOrHexagonInTwoSmallerAndSpendsTheShot()
    {
        Game();
        var smallHexagon = Make("HexagonSmall", 0, 0, "Hexagon", true);
        smallHexagon.AddComponent<Hexagon>();
        // The small hexagon is made as a prefab so that a hit on a placed hexagon has something to
        // split into.
        PlacedHexagon(smallHexagon);
        Shooting();
        var big = Released();
        var shot = Fire();
        Hit(shot, big);
        Run(Step);
        // The hit destroys both the big saucer and the shot and leaves two OvniSmall clones whose
        // x velocities cancel (summing to 0), plus one dropped flag.
        Assert.False(big || shot);
        var halves = OvniManager.bm.ovnis;
        Assert.Equal(2, halves.Count);
        Assert.All(halves, h => Assert.Equal(("OvniSmall(Clone)", "Ovni"), (h.name, h.tag)));
        Assert.Equal(0, halves.Sum(h => h.GetComponent<Rigidbody2D>().velocity.x));
        Assert.Single(All<FlagItem>());

        Hit(Fire(), HexagonManager.hm.hexagons[0]);
        Run(Step);
        Assert.Equal(2, HexagonManager.hm.hexagons.Count);
        Assert.All(HexagonManager.hm.hexagons, h => Assert.Equal("Hexagon", h.tag));
        Assert.Empty(All<ShotBalaFuego>());

        // The smallest saucer just vanishes.
        Hit(Fire(), halves[0]);
        Run(Step);
        Assert.Single(halves);
        Assert.Single(All<Ovni>());
    }

    [Fact]
    public void ShotThroughDestroyOvniSplitsAllOfFewerSaucersAndThroughStopOvniFreezes()
    {
        Game();
        Shooting();
        var big = Released();
        var shot = Fire();
        Hit(shot, Make("DestroyOvni"));
        Run(Step);
        // Touching a DestroyOvni item splits the released saucer into two; the shot itself is not
        // spent.
        Assert.False(big);
        Assert.Equal(2, OvniManager.bm.ovnis.Count);

        // A StopOvni item sets the freeze at once, with no Run in between, and again leaves the
        // shot in place.
        Hit(shot, Make("StopOvni"));
        Assert.True(FreezeManager.fm.freeze);
        Assert.True(shot);
    }

    [Fact]
    public void ABombItemFallsLandsAndWhenCaughtSplitsThreeSaucersAndHexagons()
    {
        Game();
        var saucers = Enumerable.Range(0, 4).Select(i => Released(x: i)).ToArray();
        var hexagon = PlacedHexagon(null);
        Run(Step);
        Hit(Make("Bomb").AddComponent<Bomb>(), GameObject.Find("Player"));
        Run(Step);
        // The bomb splits only three of the four saucers: three halves twice over plus the
        // untouched fourth gives 7, and it also clears every hexagon.
        Assert.Equal(new[] { false, false, false, true }, saucers.Select(s => (bool)s));
        Assert.Equal(7, OvniManager.bm.ovnis.Count);
        Assert.False(hexagon);
        Assert.Empty(HexagonManager.hm.hexagons);

        var bomb = Make("Bomb", 0, 2).AddComponent<Bomb>();
        Run(1);
        // Starting at y 2, a loose bomb falls to y 0 in one second, then stays there once it lands
        // on the ground.
        Assert.Equal(0, bomb.transform.position.y, 1);
        Hit(bomb, Make("Ground", 0, -4.5f, "Ground"));
        Run(1);
        Assert.Equal(0, bomb.transform.position.y, 1);
        // A landed bomb lasts between 6.9 s and 7.1 s of the time run after landing.
        Run(5.9f);
        Assert.True(bomb);
        Run(0.2f);
        Assert.False(bomb);
    }

    [Fact]
    public void AShieldItemLandsOrWhenCaughtShowsThePlayersShield()
    {
        Game();
        var player = All<Player>().Single();
        // blink is set first so the test can show that catching a shield clears it.
        player.blink = true;
        var landed = Make("Shield", 3, 0).AddComponent<Shield>();
        var caught = Make("Shield", 0, 0).AddComponent<Shield>();
        Run(0.5f);
        // A shield falls 1 unit in 0.5 s; the landed one lasts between 6.9 s and 7.1 s after the
        // landing step.
        Assert.Equal(-1, caught.transform.position.y, 1);
        Hit(landed, Make("Ground", 0, -4.5f, "Ground"));
        Hit(caught, player.gameObject);
        Run(Step);
        Assert.False(caught);
        Assert.True(player.shield.activeSelf);
        Assert.False(player.blink);
        Run(6.9f);
        Assert.True(landed);
        Run(0.2f);
        Assert.False(landed);
    }

    [Fact]
    public void OneFlagFallsAtATimeAndWhenCaughtScoresLightsItAndCounts()
    {
        var gm = Game();
        var score = new GameObject("Score").AddComponent<Text>();
        score.gameObject.AddComponent<ScoreManager>().scoreText = score;
        var popUp = Make("PopUpText", prefab: true);
        popUp.AddComponent<TextMesh>();
        new GameObject("PopUpManager").AddComponent<PopUpManager>().popUpText = popUp;
        var flags = All<Flags>().Single();
        // Two requests give one flag, because only one may fall at a time.
        flags.InstaciateFlag();
        flags.InstaciateFlag();
        Run(1);
        var flag = All<FlagItem>().Single();
        string sprite = flag.GetComponent<SpriteRenderer>().sprite.name;
        // The flag object is named after its sprite, and it has reached y -2 after one second.
        Assert.Equal(sprite, flag.name);
        Assert.Equal(-2, flag.transform.position.y, 1);

        var collection = All<FlagManager>().Single();
        foreach (Transform flagLit in collection.transform) flagLit.gameObject.SetActive(false);
        Hit(flag, GameObject.Find("Player"));
        // The characters after the fifth of the sprite name are parsed as a 1-based index into
        // FlagManager's GameObject fields; a suffix of 3 would select the third such field, whose
        // name must be the only one lit.
        var field = typeof(FlagManager).GetFields().Where(f => f.FieldType == typeof(GameObject)).ElementAt(int.Parse(sprite.Substring(5)) - 1);
        Assert.Equal(new[] { field.Name }, Lit(collection));
        Run(Step);
        Assert.False(flag);
        // Catching the flag scores between 500 and 999 points, writes that score to the score text
        // and the pop-up, and counts one caught flag.
        Assert.InRange(ScoreManager.sm.score, 500, 999);
        Assert.Equal(ScoreManager.sm.score.ToString(), score.text);
        Assert.Equal(score.text, All<TextMesh>().Single().text);
        Assert.Equal(1, gm.flagsCatched);

        flags.InstaciateFlag();
        Run(Step);
        var landed = All<FlagItem>().Single();
        Hit(landed, Make("Ground", 0, -4.5f, "Ground"));
        // A landed flag lasts between 14.9 s and 15.1 s after landing.
        Run(14.9f);
        Assert.True(landed);
        Run(0.2f);
        Assert.False(landed);
    }

    [Fact]
    public void APopUpRisesAndGoesTwoUnitsAboveItsStart()
    {
        var popUp = new GameObject("PopUpText").AddComponent<PopUpText>();
        Run(0.98f);
        // The pop-up rises 1.96 units in 0.98 s (2 per second) and is gone by 1.04 s, so it goes
        // on reaching about 2 units above its start.
        Assert.Equal(1.96f, popUp.transform.position.y, 1);
        Run(0.06f);
        Assert.False(popUp);
    }

    [Fact]
    public void AFreezeHaltsTheSpawnerAndTheSaucersForItsSeconds()
    {
        Game();
        var released = Released();
        Run(2.1f);
        // At 2.1 s the spawner has produced one saucer that is still held, i.e. untagged, at y 7.
        var held = All<Ovni>().Single(o => o.gameObject.tag == "Untagged").transform;
        FreezeManager.fm.StartFreeze(6);
        // During the 6 s freeze the released saucer's body is not simulated, the held saucer does
        // not step down and no new saucer is spawned.
        Run(5.9f);
        Assert.True(FreezeManager.fm.freeze);
        Assert.False(released.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(7, held.position.y);
        Assert.Single(All<Ovni>(), o => o.gameObject.tag == "Untagged");
        Run(0.2f);
        Assert.False(FreezeManager.fm.freeze);
        Assert.True(released.GetComponent<Rigidbody2D>().simulated);
        // After the freeze ends, the held saucer resumes its steps: 1.1 s later it is at 6.5.
        Run(1.1f);
        Assert.Equal(6.5f, held.position.y);
    }

    [Fact]
    public void TheBorderFlashesUnderTenSecondsAndStopsAtZero()
    {
        var gm = Game();
        var border = new GameObject("Border").AddComponent<Image>();
        border.color = Color.blue;
        border.gameObject.AddComponent<BorderColor>();
        Run(Step);
        // Above ten seconds the border keeps its own colour; at 9.5 s it turns yellow and changes
        // every 0.3 s, blue and then yellow again.
        Assert.Equal(Color.blue, border.color);
        gm.time = 9.5f;
        Run(Step);
        Assert.Equal(Color.yellow, border.color);
        Run(0.3f);
        Assert.Equal(Color.blue, border.color);
        Run(0.3f);
        Assert.Equal(Color.yellow, border.color);
        // Once the clock reaches 0 the flashing stops on yellow.
        gm.time = 0;
        Run(1);
        Assert.Equal(Color.yellow, border.color);
    }

    [Fact]
    public void SmokeGrowsUntilItsHeightReachesFiveAndAHalf()
    {
        var smoke = new GameObject("Smoke").AddComponent<Smoke>().transform;
        Run(1);
        // The smoke's height reaches 5 in one second and stops between 5.5 and 5.6 instead of
        // growing on.
        Assert.Equal(5, smoke.localScale.y, 1);
        Run(1);
        Assert.InRange(smoke.localScale.y, 5.5f, 5.6f);
    }

    [Fact]
    public void TheWeaponIconShowsOnlyTheNamedShotAndNoneForAnUnknownName()
    {
        var icons = Linked(new GameObject("CurrentShotImage").AddComponent<CurrentShotImage>());
        GameObject[] all = { icons.balaShot, icons.multiBalaShot, icons.balaFuegoShot, icons.laserShot, icons.laser3Shot };
        icons.CurrentShot("Laser");
        Assert.Equal(new[] { icons.laserShot }, all.Where(i => i.activeSelf));
        // A name with no icon of its own hides every icon, including the laser shown before.
        icons.CurrentShot("Rocket");
        Assert.DoesNotContain(all, i => i.activeSelf);
    }
}
