// The start: plays the Unity engine's part for the game's scripts, as their host. It builds each
// scene's objects when SceneManager loads it (sprites are blank placeholders with a name), runs the
// frames, gives the touches and clicks a player would, moves the bodies and delivers the contacts as
// the physics engine would, and prints a line whenever what the game's objects show changes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

static class Program
{
    /// <summary>
    /// Length of every frame RunUntil runs, so Run(3.5f) is about 175 frames.
    /// </summary>
    const float Step = 0.02f;
    /// <summary>
    /// Host seconds printed by Say; it grows by Step each frame even while Time.timeScale is 0,
    /// when the game's own clock stops.
    /// </summary>
    static float now;
    /// <summary>
    /// Pairs that overlapped in the last Physics call, so OnTriggerEnter2D goes out only on the
    /// first frame of an overlap.
    /// </summary>
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

    /// <summary>
    /// Each probe returns one status line, or null when its objects are not in the scene; the Gm
    /// ones are null outside the game scene. The spawn gap is read from a private field by
    /// reflection, and a held saucer is an Ovni still tagged Untagged.
    /// </summary>
    static readonly Func<string>[] probes =
    {
        () => $"scene {SceneManager.GetActiveScene().buildIndex} loaded, kept object alive: {DontDestroy.dd != null}",
        () => Find<PressStart>() is PressStart p ? $"menu: press start shown {p.startText.activeSelf}, letters blue " +
            $"{Colour<LetrasColorB>() == Color.blue}, white {Colour<LetrasColorY>() == Color.white}" : null,
        () => Find<AdmobVNTIS>() is AdmobVNTIS ad ? $"ads: banner {ad.bannerShown}, margins {ad.marginX} {ad.marginY}, rules [{string.Join(" ", ad.rules)}], " +
            $"interstitials {Find<AdmobVNTIS_Interstitial>().interstitialsShown}, text '{Find<GUIText>().text}'" : null,
        () => Find<BackgroundsChange>() is BackgroundsChange b ? $"background {b.GetComponent<Image>().sprite?.name}, flags lit: {Shown(Find<FlagManager>())}" : null,
        () => Find<CurrentShotImage>() is CurrentShotImage i ? "weapon icon: " + Shown(i) : null,
        () => Gm ? $"ready {Gm.ready.activeSelf}; paused {Gm.pauseObject.activeSelf}, NoPause {Gm.noPause.activeSelf}, time scale {Time.timeScale}" : null,
        () => Gm ? $"level: flags caught {Gm.flagsCatched}, spawn gap {typeof(EnemiesSpawn).GetField("timeSpawn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(EnemiesSpawn.bs):0.0} s" : null,
        () => !Gm ? null : Object.FindObjectsOfType<Ovni>().FirstOrDefault(o => o.gameObject.tag == "Untagged") is Ovni o ?
            $"saucer held at x {o.transform.position.x:0.00}, y {o.transform.position.y:0.0}" : "no saucer held",
        () => Gm ? $"saucers listed {OvniManager.bm.ovnis.Count}, hexagons listed {HexagonManager.hm.hexagons.Count}, freeze {FreezeManager.fm.freeze}" : null,
        () => !Gm ? null : Find<ShotBalaFuego>() is not ShotBalaFuego s ? "no shot out" : s.GetComponent<SpriteRenderer>().color == Color.red ?
            $"shot turned red with {s.fires.Count(f => f.GetComponent<SpriteRenderer>().color == Color.red)} smoke segments, left at y {s.fires[0].transform.position.y:0.00} .. {s.fires.Last().transform.position.y:0.00}" :
            s.transform.position.y > 3.9f ? "shot stopped at the roof" : "shot rising",
        () => Gm ? $"bomb item {Item<Bomb>()}, shield item {Item<Shield>()}, flag item {Item<FlagItem>()}, player's shield {Find<Player>().shield.activeSelf}" : null,
        () => Gm ? $"score {ScoreManager.sm.scoreText.text}" + (Find<PopUpText>() is PopUpText u ? $", pop-up '{u.GetComponent<TextMesh>().text}'" : "") : null,
        () => Gm ? $"border {(Colour<BorderColor>() == Color.yellow ? "yellow" : "normal")}, smoke {(Find<Smoke>().transform.localScale.y >= 5.5f ? "grown to 5.5" : "growing")}" : null,
    };

    /// <summary>
    /// Last line of each probe, by the same index; a probe that went null and comes back prints
    /// again.
    /// </summary>
    static readonly string[] shown = new string[probes.Length];

    /// <summary>
    /// Tested as a bool to tell whether the game scene is up.
    /// </summary>
    static GameManager Gm => GameManager.gm;

    static T Find<T>() => Object.FindObjectOfType<T>();

    /// <summary>
    /// T must sit on an object that also has an Image, as Build adds them.
    /// </summary>
    static Color Colour<T>() where T : Component => Find<T>().GetComponent<Image>().color;

    /// <summary>
    /// Names of the active direct children, such as those Linked made hidden and the scripts later
    /// show.
    /// </summary>
    static string Shown(Component c) => string.Join(" ", c.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));

    /// <summary>
    /// A body below y -3.4 counts as landed; the player stands at -3.5.
    /// </summary>
    static string Item<T>() where T : Component => Find<T>() is T item ? (item.transform.position.y <= -3.4f ? "on the ground" : "falling") : "gone";

    static float PlayerX => Find<Player>().transform.position.x;

    static void Main()
    {
        // A fixed seed makes every Random.Range pick, and so the printed run, the same each time.
        Engine.Reset(7);
        Screen.width = 1080;
        Screen.height = 1920;
        // Subscribed before the first load, since Reset cleared the event; the load itself happens
        // at the end of the next Engine.Step.
        SceneManager.sceneLoaded += scene => Build(scene.buildIndex);
        SceneManager.LoadScene(0);
        // The ad objects are built in scene 1, so that scene must be up by the end of this run for
        // the GameObject.Find calls below.
        Run(3.5f);
        foreach (var ad in new[] { "ShowBanner", "ShowMargin", "ShowMarginAndThenAlign", "ShowRules", "LoadInterstitial", "HideBanner" })
        {
            Say("click " + ad);
            // These scripts answer mouse clicks, not pointer events, so the message goes by name.
            GameObject.Find(ad).SendMessage("OnMouseDown");
            Run(Step);
        }
        Tap("StartButton");
        // Ready hides its sign after 2 s, and only then does the clock run.
        RunUntil(() => Gm && !Gm.ready.activeSelf, 3);
        Hold("Right");
        Hold("Left");
        RunUntil(() => OvniManager.bm.ovnis.Count > 0, 10);
        Say("chase the first saucer and hold Shot");
        // Kept as a reference: once it splits it is destroyed, reads as false, and the walk aims
        // at the player's own x, so it stands still.
        var first = OvniManager.bm.ovnis[0];
        Shoot(true);
        WalkUntil(() => first ? first.transform.position.x : PlayerX, () => !first, 20);
        Shoot(false);
        // Each split calls Flags.InstaciateFlag, so a flag item follows the hit.
        CatchFlag();
        Say("hold Shot until a shot reaches the roof");
        Shoot(true);
        RunUntil(() => Find<ShotBalaFuego>() is ShotBalaFuego s && s.GetComponent<SpriteRenderer>().color == Color.red, 10);
        Shoot(false);
        // ShotManager fires only one shot at a time, so the next step waits until this one is
        // gone.
        RunUntil(() => !Find<ShotBalaFuego>(), 3);
        foreach (var item in new[] { "Bomb", "Shield" })
        {
            Say($"a {item} item drops above the player");
            var drop = Make(item, PlayerX, 0, body: true);
            if (item == "Bomb") drop.AddComponent<Bomb>(); else drop.AddComponent<Shield>();
            // Done once the item object is destroyed.
            RunUntil(() => !drop, 3);
        }
        CatchFlag();
        foreach (var target in new[] { "DestroyOvni", "StopOvni" })
        {
            Say("shoot through " + target);
            // Read once: these bodies sit at x -6 and -4 from BuildGame.
            float x = GameObject.Find(target).transform.position.x;
            // Stops within 0.35 of the target and with no shot out, so that Shoot really fires a
            // new one.
            WalkUntil(() => x, () => Math.Abs(PlayerX - x) < 0.35f && !Find<ShotBalaFuego>(), 10);
            Shoot(true);
            // Above y 2 the shot has passed the target at y 1.
            RunUntil(() => Find<ShotBalaFuego>() is ShotBalaFuego s && s.transform.position.y > 2, 3);
            Shoot(false);
        }
        RunUntil(() => !FreezeManager.fm.freeze, 7);
        Tap("Pause");
        // Paused for 1 s: now moves on, the game clock and the bodies do not.
        Run(1);
        Tap("NoPause");
        RunUntil(() => Gm.time < 9, 60);
        Tap("Pause");
        // ExitButton is a child of the pause panel, which is why Pause is tapped first.
        Tap("ExitButton");
        // Quit clears Application.isPlaying, which ends every RunUntil loop.
        Run(1);
        Say("Application.Quit asked: the program ends");
    }

    static void CatchFlag()
    {
        RunUntil(() => Find<FlagItem>(), 10);
        Say("walk under the flag item");
        // Counted before the walk, so the walk stops as soon as one more flag is caught.
        int caught = Gm.flagsCatched;
        WalkUntil(() => Find<FlagItem>() is FlagItem f ? f.transform.position.x : PlayerX, () => Gm.flagsCatched > caught, 15);
    }

    /// <summary>Holds Right or Left toward x each frame, as a player's thumb would, until done.</summary>
    static void WalkUntil(Func<float> x, Func<bool> done, float seconds)
    {
        // The button now held, or null.
        string held = null;
        RunUntil(() =>
        {
            // A 0.3 dead zone keeps the player from flipping between buttons at the target; for a
            // target at 2 and the player at 1.5, 2 > 1.8 gives Right.
            string want = done() ? null : x() > PlayerX + 0.3f ? "Right" : x() < PlayerX - 0.3f ? "Left" : null;
            // The old button is let go before the new one goes down, and nothing is sent while the
            // wish stays the same.
            if (want != held && held != null) Touch(held, false);
            if (want != held && want != null) Touch(want, true);
            held = want;
            return done();
        }, seconds);
        // A walk that ran out of time still lets go of its button.
        if (held != null) Touch(held, false);
    }

    static void Shoot(bool hold) => Touch("Shot", hold);

    static void Hold(string button)
    {
        Touch(button, true);
        Run(1);
        // The motor state is printed while held and again after letting go.
        Say($"{button} held 1 s: player at x {PlayerX:0.00}, motor playing {Find<Player>().motor.isPlaying}");
        Touch(button, false);
        Say($"{button} let go: motor playing {Find<Player>().motor.isPlaying}");
        Run(1);
    }

    static void Tap(string button)
    {
        Say("tap " + button);
        var go = GameObject.Find(button);
        // Down and up in one frame, then one frame so the scripts act on it.
        Touch(go, true);
        Touch(go, false);
        Run(Step);
    }

    static void Touch(string button, bool down) => Touch(GameObject.Find(button), down);

    /// <summary>A finger down or up on a button, given to the handler it has for it.</summary>
    internal static void Touch(GameObject button, bool down)
    {
        // An object with no handler for that touch ignores it.
        if (down) button.GetComponent<IPointerDownHandler>()?.OnPointerDown(new PointerEventData());
        else button.GetComponent<IPointerUpHandler>()?.OnPointerUp(new PointerEventData());
    }

    static void Run(float seconds) => RunUntil(() => false, seconds);

    static void RunUntil(Func<bool> done, float seconds)
    {
        // The 0.001 slack stops float rounding from adding an extra frame; done is checked before
        // each frame, so a condition already true runs none.
        for (float t = 0; t < seconds - 0.001f && Application.isPlaying && !done(); t += Step)
        {
            // Contacts are delivered before the frame's Update.
            Physics();
            Engine.Step(Step);
            now += Step;
            for (int i = 0; i < probes.Length; i++)
            {
                string line = probes[i]();
                if (line != null && line != shown[i]) Say(line);
                shown[i] = line;
            }
        }
    }

    static void Say(string line) => Console.WriteLine($"{now,6:0.00}s {(Gm ? $"clock {Gm.time,4:0.0}" : "          ")} | {line}");

    /// <summary>The physics engine's part: bodies move by their velocity inside the screen, and touching colliders are told.</summary>
    static void Physics()
    {
        // Scaled by timeScale, so a pause freezes the bodies too.
        float dt = Step * Time.timeScale;
        // Ovni clears simulated during a freeze, so frozen saucers stay put.
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => b.simulated))
        {
            var p = body.transform.position;
            var v = body.velocity;
            body.transform.position = new Vector2(p.x + v.x * dt, p.y + v.y * dt);
            // Velocity turns back when the position before the move lies past x ±8, below y -3 or
            // above y 4; a body at x 8.1 moving at +1 gets -1.
            body.velocity = new Vector2(Math.Abs(p.x) > 8 ? -Math.Sign(p.x) * Math.Abs(v.x) : v.x, p.y < -3 ? Math.Abs(v.y) : p.y > 4 ? -Math.Abs(v.y) : v.y);
        }
        var colliders = Object.FindObjectsOfType<Collider2D>();
        var touchingNow = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Length; i++)
            for (int j = i + 1; j < colliders.Length; j++)
            {
                var (a, b) = (colliders[i], colliders[j]);
                // Boxes overlap when their centres are closer than the sum of their half sizes on
                // both axes; two 0.4 boxes touch at under 0.8.
                if (Math.Abs(a.transform.position.x - b.transform.position.x) >= Size(a).x + Size(b).x ||
                    Math.Abs(a.transform.position.y - b.transform.position.y) >= Size(a).y + Size(b).y) continue;
                touchingNow.Add((a, b));
                foreach (var (self, other) in new[] { (a, b), (b, a) })
                {
                    // Keyed on (a, b) for both directions, so both sides get Enter in the same
                    // frame; Stay goes out every frame, the first included.
                    if (!touching.Contains((a, b))) self.gameObject.SendMessage("OnTriggerEnter2D", other);
                    self.gameObject.SendMessage("OnTriggerStay2D", other);
                }
            }
        // Pairs that stopped overlapping just drop out; no exit message is sent.
        touching = touchingNow;
    }

    /// <summary>Half the width and height of a collider's box.</summary>
    static Vector2 Size(Collider2D c) =>
        c.name == "Ground" || c.name == "Roof" ? new Vector2(20, 0.5f) : c.name == "EnemiesSpawn" ? new Vector2(8, 2.3f) : new Vector2(0.4f, 0.4f);

    /// <summary>
    /// Scene 0 starts the music and the first load, 1 is the menu, 3 has a single button, and any
    /// other index is the game.
    /// </summary>
    static void Build(int index)
    {
        if (index == 0)
        {
            Add<MainL>("MainL");
            Add<DontDestroy>("Music");
        }
        else if (index == 1)
        {
            Linked(Add<PressStart>("PressStart"));
            Add<Image>("StartLetters").gameObject.AddComponent<LetrasColorB>();
            Add<Image>("CreditsLetters").gameObject.AddComponent<LetrasColorY>();
            Button<StartButtons>("StartButton");
            Button<CreditsButtons>("CreditsButton");
            Button<ExitButtons>("ExitButton");
            Add<AdmobVNTIS>("AdmobVNTISObject");
            Add<AdmobVNTIS_Interstitial>("AdmobVNTISInterstitialObject");
            // The GUIText read by the ads probe sits on this object.
            Add<GUIText>("ShowBanner").gameObject.AddComponent<clickToShowBanner>();
            Add<clickToHideBanner>("HideBanner");
            Add<clickToShowMargin>("ShowMargin");
            Add<clickToShowMarginAndThenAlign>("ShowMarginAndThenAlign");
            Add<clickToShowRules>("ShowRules");
            Add<clicktoloadinterstitial>("LoadInterstitial");
        }
        else if (index == 3)
        {
            Button<MenuButtons>("StartButton");
        }
        else
        {
            BuildGame();
        }
    }

    static void BuildGame()
    {
        Make("Ground", 0, -4.5f, "Ground", true);
        Make("Roof", 0, 5, "Roof", true);
        Make("DestroyOvni", -6, 1, body: true);
        Make("StopOvni", -4, 1, body: true);
        // Player, Ground and Roof are tagged so scripts can tell them apart in contacts.
        var player = Make("Player", 0, -3.5f, "Player", true);
        Linked(player.AddComponent<Player>()).motor = player.AddComponent<AudioSource>();
        Linked(Add<FlagManager>("FlagManager"));
        Add<Image>("Background").gameObject.AddComponent<BackgroundsChange>().backgrounds = new[] { "ARG", "BRA", "CHI", "FRA", "JAP", "USA" }.Select(Art).ToArray();
        foreach (var name in new[] { "Right", "Left", "Pause", "NoPause", "Shot" }) Add<Buttons>(name);
        var gm = Add<GameManager>("GameManager");
        // The panel and NoPause are filled here and hidden, so Linked below fills only the fields
        // still empty.
        gm.pauseObject = Make("PausePanel");
        Button<ExitButtons>("ExitButton").transform.parent = gm.pauseObject.transform;
        gm.pauseObject.SetActive(false);
        gm.noPause = GameObject.Find("NoPause");
        gm.noPause.SetActive(false);
        Linked(gm);

        var saucers = new List<GameObject>();
        foreach (var size in new[] { "Small", "Medium", "Big" })
        {
            var ovni = Make("Ovni" + size, body: true, prefab: true).AddComponent<Ovni>();
            ovni.sprites = new[] { Art("Ovni_Green"), Art("Ovni_Red") };
            // Each size splits into the one made before it; after the loop the list is Big,
            // Medium, Small, and Small has no smaller saucer.
            ovni.smallerOvni = saucers.FirstOrDefault();
            saucers.Insert(0, ovni.gameObject);
        }
        // Starts at y 7, above the roof.
        Make("EnemiesSpawn", 0, 7, body: true).AddComponent<EnemiesSpawn>().ovnisPrefab = saucers.ToArray();
        Add<OvniManager>("OvniManager");
        // A prefab, made only when the placed hexagon splits.
        var smallHexagon = Make("HexagonSmall", 0, 0, "Hexagon", true, true).AddComponent<Hexagon>();
        Make("Hexagon", 6, 1, "Hexagon", true).AddComponent<Hexagon>().smallerHexagon = smallHexagon.gameObject;
        Add<HexagonManager>("HexagonManager");
        Add<FreezeManager>("FreezeManager");

        var shot = Make("BalaFuego", body: true, prefab: true).AddComponent<ShotBalaFuego>();
        shot.smokeGFX = Make("SmokeGFX", body: true, prefab: true);
        shot.smokeGFX.AddComponent<SmokeGFX>();
        Add<ShotManager>("ShotManager").shot = shot.gameObject;
        var score = Add<Text>("Score");
        score.gameObject.AddComponent<ScoreManager>().scoreText = score;
        var popUp = Make("PopUpText", prefab: true).AddComponent<PopUpText>();
        popUp.gameObject.AddComponent<TextMesh>();
        Add<PopUpManager>("PopUpManager").popUpText = popUp.gameObject;
        var flagItem = Make("FlagItem", 0, 0, "Flag", true, true).AddComponent<FlagItem>();
        // Twenty-four sprites, named Flag_1 to Flag_24.
        flagItem.flagsSprites = Enumerable.Range(1, 24).Select(i => Art("Flag_" + i)).ToArray();
        // The flag dropper sits at y 4.
        Add<Flags>("Flags", 4).flagItem = flagItem.gameObject;
        Linked(Add<CurrentShotImage>("CurrentShotImage"));
        Add<Image>("Border").gameObject.AddComponent<BorderColor>();
        Add<Smoke>("Smoke");
    }

    /// <summary>
    /// A sprite that carries only its name.
    /// </summary>
    internal static Sprite Art(string name) => new Sprite { name = name };

    static T Add<T>(string name, float y = 0) where T : Component, new() => Make(name, 0, y).AddComponent<T>();

    /// <summary>A body is seen by the physics engine and would be drawn; a prefab is kept out of the scene.</summary>
    internal static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", bool body = false, bool prefab = false)
    {
        // A prefab is kept out of the scene until it is instantiated.
        var go = prefab ? Engine.Prefab(name) : new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector2(x, y);
        if (body)
        {
            // Each body gets a collider for contacts, a renderer for colours and a rigidbody for
            // movement.
            go.AddComponent<Collider2D>();
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<Rigidbody2D>();
        }
        return go;
    }

    internal static GameObject Button<T>(string name) where T : Component, new()
    {
        var button = Make(name);
        // T must have a public field named buttons that takes an AudioSource; without it, GetField
        // returns null and this line throws.
        typeof(T).GetField("buttons").SetValue(button.AddComponent<T>(), button.AddComponent<AudioSource>());
        return button;
    }

    /// <summary>Each empty public GameObject field gets a hidden child of that name, as the scene would link it.</summary>
    internal static T Linked<T>(T owner) where T : Component
    {
        // Reads the fields of T as written at the call, not of a subclass; a field already set is
        // left alone.
        foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(owner) == null))
        {
            var child = Make(field.Name);
            child.transform.parent = owner.transform;
            // Hidden until the owning script shows it.
            child.SetActive(false);
            field.SetValue(owner, child);
        }
        return owner;
    }
}
