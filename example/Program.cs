// The start: plays the engine's part, laying the level out and playing its frames.
using System.Collections.Generic;
using System.Linq;
using Meeting = (UnityEngine.Collider, UnityEngine.Collider);

public static class Program
{
    /// <summary>
    /// Components that have already been sent Start. They are matched by reference and the set is
    /// never cleared, so objects rebuilt by a level load are new instances and get Start again.
    /// </summary>
    private static HashSet<UnityEngine.Component> started = new();
    /// <summary>
    /// Ordered collider pairs that were within reach on the last frame, so OnTriggerEnter goes out
    /// only on the frame a pair first comes close.
    /// </summary>
    private static HashSet<Meeting> touching = new();

    public static void Main()
    {
        Load();
        Click(0, 1);
        Show(2);
        Click(0, -0.125f);
        Show(768);
        Find<LevelRestarter>().Restart();
        Show(2);
        // Plays one frame at a time, so the loop stops on the first frame the Animator's damage
        // flag is set.
        while (!Find<UnityEngine.Animator>().GetBool("damage"))
        {
            Play(1);
        }
        Find<GameOverController>().GameOver();
        Show(2);
        Click(150, 150);
        Show(2);
    }

    public static void Load()
    {
        // layout must be set before LoadLevel, because the stub's LoadLevel clears the scene and
        // then calls it.
        UnityEngine.Application.layout = Layout;
        UnityEngine.Application.LoadLevel(0);
    }

    private static void Layout()
    {
        UnityEngine.GameObject player = Place("Player", 0);
        player.AddComponent<UnityEngine.NavMeshAgent>().speed = 5;
        player.AddComponent<UnityEngine.Animator>();
        player.AddComponent<PlayerController>();
        UnityEngine.GameObject enemy = Place("Enemy", -20);
        enemy.AddComponent<UnityEngine.NavMeshAgent>().speed = 2;
        enemy.AddComponent<NavAgent>().target = player.transform;
        // Fifty pickups one unit apart, from z = 2 to z = 51. Being a whole unit apart, no two
        // come within the 0.5 trigger distance of each other.
        for (int z = 2; z < 52; z++)
        {
            Place("point", z).AddComponent<Point>();
        }
        UnityEngine.Camera.main = new UnityEngine.GameObject().AddComponent<UnityEngine.Camera>();
        UnityEngine.Camera.main.transform.position = new UnityEngine.Vector3(0, 10, -10);
        UnityEngine.GameObject ui = new UnityEngine.GameObject();
        ui.AddComponent<UnityEngine.UI.Text>();
        Score score = ui.AddComponent<Score>();
        score.button = new UnityEngine.GameObject();
        score.mainCamera = UnityEngine.Camera.main;
        score.playerCamCamera = player.AddComponent<UnityEngine.Camera>();
        score.clearText = new UnityEngine.GameObject().AddComponent<UnityEngine.UI.Text>();
        score.clearText.text = "CLEAR!";
        UnityEngine.UI.Text gameOverText = new UnityEngine.GameObject().AddComponent<UnityEngine.UI.Text>();
        gameOverText.text = "GAME OVER";
        ui.AddComponent<GameOverController>().text = gameOverText;
        ui.AddComponent<LevelRestarter>();
    }

    private static UnityEngine.GameObject Place(string tag, float z)
    {
        // Every placed object gets a tag and a Collider, and the Collider is what lets it take
        // part in the trigger checks in Play. Cameras and UI objects get neither.
        UnityEngine.GameObject obj = new UnityEngine.GameObject { tag = tag };
        obj.transform.position = new UnityEngine.Vector3(0, 0, z);
        obj.AddComponent<UnityEngine.Collider>();
        return obj;
    }

    public static void Click(float x, float y)
    {
        // The press lasts through the next frame played, because Play clears buttonDown at the end
        // of each frame.
        UnityEngine.Input.mousePosition = new UnityEngine.Vector3(x, y, 0);
        UnityEngine.Input.buttonDown = true;
    }

    public static void Play(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // A fixed step of 1/64 s, so 64 frames make one second of game time.
            UnityEngine.Time.deltaTime = 1f / 64;
            UnityEngine.Time.time += UnityEngine.Time.deltaTime;
            // Each frame sends Start, then Update, then OnGUI, to the components in scene order.
            // started.Add lets a component through only the first time it is seen.
            Send(Components().Where(started.Add), "Start");
            Send(Components(), "Update");
            Send(Components(), "OnGUI");
            List<UnityEngine.Collider> colliders = Components().OfType<UnityEngine.Collider>().ToList();
            // Pairs are ordered, so both (a, b) and (b, a) appear and the objects on both sides
            // are told of each other.
            HashSet<Meeting> near = colliders.SelectMany(a => colliders.Where(b => a != b
                && (a.transform.position - b.transform.position).magnitude < 0.5f), (a, b) => (a, b)).ToHashSet();
            // Only pairs that were not close on the last frame trigger. A pair that stays close
            // triggers once; one that parts and meets again triggers again.
            foreach (Meeting meeting in near.Except(touching))
            {
                Send(meeting.Item1.gameObject.components, "OnTriggerEnter", meeting.Item2);
            }
            touching = near;
            UnityEngine.Input.buttonDown = false;
        }
    }

    private static IEnumerable<UnityEngine.Component> Components() => UnityEngine.GameObject.scene.SelectMany(obj => obj.components);

    /// <summary>
    /// The list is copied before sending, so a handler may add or destroy objects, or reload the
    /// level, during dispatch. GetMethod(name) finds only public methods, components without one
    /// are skipped, and the arguments must fit its parameters.
    /// </summary>
    private static void Send(IEnumerable<UnityEngine.Component> components, string name, params object[] args)
    {
        foreach (UnityEngine.Component component in components.ToList())
        {
            component.GetType().GetMethod(name)?.Invoke(component, args);
        }
    }

    /// <summary>
    /// First throws when the scene holds no component of type T.
    /// </summary>
    public static T Find<T>() => Components().OfType<T>().First();

    public static string Screen()
    {
        Score score = Find<Score>();
        // Only enabled Text components are shown, so hidden messages drop out of the line.
        return string.Join(" ", Components().OfType<UnityEngine.UI.Text>().Where(text => text.enabled).Select(text => text.text))
            + " | pickups: " + Components().OfType<Point>().Count()
            + " | enemies: " + Components().OfType<NavAgent>().Count()
            + " | main camera: " + score.mainCamera.enabled
            + " | player camera: " + score.playerCamCamera.enabled
            + " | button: " + score.button.activeSelf;
    }

    private static void Show(int frames)
    {
        Play(frames);
        System.Console.WriteLine(Screen());
    }
}
