using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: a fresh world for each test, frames, touches and contacts.</summary>
public abstract class World
{
    protected const float Step = 0.02f;

    protected World()
    {
        Engine.Reset(1);
        Buttons.shotButton = false;
    }

    /// <summary>Runs frames; the spawner is told of the saucer it holds, as the physics engine would.</summary>
    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds - 0.001f; t += Step)
        {
            foreach (var held in All<Ovni>().Where(o => o.gameObject.tag == "Untagged"))
                EnemiesSpawn.bs.gameObject.SendMessage("OnTriggerStay2D", held.GetComponent<Collider2D>());
            Engine.Step(Step);
        }
    }

    /// <summary>A body that the physics engine sees, as the start makes it.</summary>
    protected static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", bool prefab = false) =>
        Program.Make(name, x, y, tag, true, prefab);

    protected static void Touch(string button, bool down) => Touch(GameObject.Find(button), down);

    protected static void Touch(GameObject button, bool down) => Program.Touch(button, down);

    /// <summary>Press and release: a button may hide itself in between.</summary>
    protected static void Tap(string button)
    {
        var go = GameObject.Find(button);
        Touch(go, true);
        Touch(go, false);
    }

    protected static void Hit(Component target, GameObject other) => target.gameObject.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

    protected static Sprite Art(string name) => Program.Art(name);

    protected static T[] All<T>() => Object.FindObjectsOfType<T>();

    protected static T Linked<T>(T owner) where T : Component => Program.Linked(owner);

    protected static string[] Lit(Component owner) =>
        owner.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name).ToArray();

    protected static BackgroundsChange Background(params string[] names)
    {
        var background = new GameObject("Background");
        background.AddComponent<Image>();
        var change = background.AddComponent<BackgroundsChange>();
        change.backgrounds = names.Select(Art).ToArray();
        return change;
    }

    /// <summary>
    /// The core of the game scene: the player and its buttons, GameManager, the spawner with a big saucer
    /// that splits into small ones, the managers, the flags and the background.
    /// </summary>
    protected static GameManager Game()
    {
        var player = Make("Player", 0, -3.5f, "Player");
        Linked(player.AddComponent<Player>()).motor = player.AddComponent<AudioSource>();
        foreach (var name in new[] { "Right", "Left", "Pause", "NoPause", "Shot" }) new GameObject(name).AddComponent<Buttons>();
        var gm = new GameObject("GameManager").AddComponent<GameManager>();
        gm.noPause = GameObject.Find("NoPause");
        gm.noPause.SetActive(false);
        Linked(gm);
        new GameObject("FreezeManager").AddComponent<FreezeManager>();
        new GameObject("OvniManager").AddComponent<OvniManager>();
        new GameObject("HexagonManager").AddComponent<HexagonManager>();
        var small = Make("OvniSmall", prefab: true);
        small.AddComponent<Ovni>();
        var big = Make("OvniBig", prefab: true);
        big.AddComponent<Ovni>().smallerOvni = small;
        Make("EnemiesSpawn", 0, 7).AddComponent<EnemiesSpawn>().ovnisPrefab = new[] { big };
        var flagItem = Make("FlagItem", 0, 0, "Flag", true);
        flagItem.AddComponent<FlagItem>().flagsSprites = Enumerable.Range(1, 24).Select(i => Art("Flag_" + i)).ToArray();
        new GameObject("Flags").AddComponent<Flags>().flagItem = flagItem;
        Linked(new GameObject("FlagManager").AddComponent<FlagManager>());
        Background("ARG", "BRA");
        return gm;
    }

    /// <summary>A saucer let go by the spawner: tagged Ovni and listed.</summary>
    protected static GameObject Released(bool big = true, float x = 0)
    {
        var prefab = EnemiesSpawn.bs.ovnisPrefab[0];
        var ovni = Object.Instantiate(big ? prefab : prefab.GetComponent<Ovni>().smallerOvni, new Vector2(x, 0), Quaternion.identity);
        ovni.tag = "Ovni";
        OvniManager.bm.ovnis.Add(ovni);
        return ovni;
    }

    protected static GameObject PlacedHexagon(GameObject smaller)
    {
        var hexagon = Make("Hexagon", 3, 1, "Hexagon");
        hexagon.AddComponent<Hexagon>().smallerHexagon = smaller;
        return hexagon;
    }

    /// <summary>ShotManager with the fire shot prefab and its smoke; the weapon icons beside it.</summary>
    protected static CurrentShotImage Shooting()
    {
        var shot = Make("BalaFuego", prefab: true).AddComponent<ShotBalaFuego>();
        shot.smokeGFX = Make("SmokeGFX", prefab: true);
        shot.smokeGFX.AddComponent<SmokeGFX>();
        new GameObject("ShotManager").AddComponent<ShotManager>().shot = shot.gameObject;
        return Linked(new GameObject("CurrentShotImage").AddComponent<CurrentShotImage>());
    }

    protected static ShotBalaFuego Fire()
    {
        Touch("Shot", true);
        Run(Step);
        Touch("Shot", false);
        return All<ShotBalaFuego>().Last();
    }
}
