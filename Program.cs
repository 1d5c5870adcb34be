// The host for src/: builds the scene as the editor would, then runs a frame for each line of input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    private static Transform player;

    /// <summary>
    /// Clears the shared scene and held buttons first, so each call starts a fresh scene; Time.time
    /// is not reset.
    /// </summary>
    public static GameController Scene()
    {
        GameObject.scene.Clear();
        Input.held.Clear();
        GameController game = new GameObject("Game").AddComponent<GameController>();
        game.Objective1 = Label("Objective1");
        game.Objective2 = Label("Objective2");
        game.GameOver = Label("GameOver");

        GameObject body = new GameObject("Player");
        player = body.transform;
        body.AddComponent<CharacterController>();
        // The camera sits 1.6 above the player's origin, and since Transform adds parent and child
        // values it follows the player's moves and yaw.
        Camera cam = Place("Camera", player, new Vector3(0, 1.6f, 0)).AddComponent<Camera>();
        body.AddComponent<PlayerController>().cam = cam;
        PlayerAction action = body.AddComponent<PlayerAction>();
        action.fpsCam = cam;
        action.pickupText = Label("Prompt");

        GameObject gun = Place("Gun", cam.transform, default);
        gun.AddComponent<AudioSource>().clip = new AudioClip { name = "shot" };
        GunScript gunScript = gun.AddComponent<GunScript>();
        gunScript.fpsCam = cam;
        gunScript.muzzleFlash = gun.AddComponent<ParticleSystem>();
        gunScript.impactEffect = new GameObject("Impact");
        gunScript.impactEffect.AddComponent<ParticleSystem>();
        // A prefab, not in the scene.
        GameObject.scene.Remove(gunScript.impactEffect);

        // Presents sit 10 ahead and 10 right, cookies 5 behind and 5 left, all at camera height,
        // so a level look at yaw 0, 90, 180 or 270 meets one of them.
        Item<Target>("Present 1", new Vector3(0, 1.6f, 10)).controller = game;
        Item<Target>("Present 2", new Vector3(10, 1.6f, 0)).controller = game;
        Item<Pickup>("Cookie 1", new Vector3(0, 1.6f, -5)).controller = game;
        Item<Pickup>("Cookie 2", new Vector3(-5, 1.6f, 0)).controller = game;

        game.SetObjective(-1);
        // Start runs once, after all references above are set; objects created later never get it.
        Call("Start");
        return game;
    }

    public static void Frame(string line)
    {
        // Each frame is a sixtieth of a second times timeScale, so at timeScale 0 time stands
        // still.
        Time.deltaTime = Time.timeScale / 60f;
        Time.time += Time.deltaTime;
        // For "Vertical=1,Mouse X=90,Fire1" the held set is {Fire1} and the axes are Vertical 1
        // and Mouse X 90; a bad number or a repeated axis name throws.
        string[] parts = line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        // Keeping the last set makes GetButtonDown true only on the first frame a name is held.
        Input.heldBefore = Input.held;
        Input.held = parts.Where(p => !p.Contains('=')).ToHashSet();
        Input.axes = parts.Except(Input.held).Select(p => p.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
        Call("Update");
        GameObject.scene.RemoveAll(o => o.destroyAt <= Time.time);
    }

    public static void Main()
    {
        Scene();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(line);
        }
        Console.WriteLine($"Player at {player.position}");
    }

    private static void Call(string method)
    {
        // The snapshot lets scripts add objects mid-loop; those are first called on the next
        // frame.
        foreach (MonoBehaviour script in GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
        {
            // Only non-public instance methods are found, so a public Update would be skipped.
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }

    private static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    private static GameObject Place(string name, Transform parent, Vector3 at)
    {
        GameObject placed = new GameObject(name);
        placed.transform.parent = parent;
        placed.transform.localPosition = at;
        return placed;
    }

    private static T Item<T>(string name, Vector3 at) where T : MonoBehaviour, new()
    {
        GameObject item = Place(name, null, at);
        item.AddComponent<SphereCollider>().radius = 0.5f;
        item.AddComponent<AudioSource>().clip = new AudioClip { name = "pop", length = 0.5f };
        return item.AddComponent<T>();
    }
}
