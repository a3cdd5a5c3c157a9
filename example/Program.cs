// The start, in the host's part: it builds the scenes and runs frames on typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Load(0);
        // Reads one command per line until input ends or a script calls Application.Quit, and
        // prints each reply from Do.
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;) Console.Write(Do(line));
    }

    public static void Load(int buildIndex)
    {
        // build has to be set before the load, because the scene is built only inside Engine.Frame
        // once SceneManager.next is set. The Frame here runs that load at once, so the new objects
        // exist when Load returns, after the old scene's scripts got one last FixedUpdate and
        // Update.
        SceneManager.build = Build;
        SceneManager.LoadScene(buildIndex);
        Engine.Frame();
    }

    static void Build(int buildIndex)
    {
        // Index 0 is the menu: the credit panel starts hidden and is handed to the menu script.
        // Every other index builds the same level.
        if (buildIndex == 0)
        {
            var panel = new GameObject("CreditPanel");
            panel.SetActive(false);
            new GameObject("Menu").AddComponent<sceneManager>().CreditPanel = panel;
            return;
        }
        var player = new GameObject("Player") { tag = "Player" };
        var movement = player.AddComponent<PlayerMovement>();
        movement.maxSpeedX = movement.maxSpeedY = 5;
        movement.sprintSpeed = 2;
        movement.pauseMenu = new GameObject("PauseMenu");
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        new GameObject("Camera").AddComponent<CameraFollow>().target = player.transform;
        var guard = new GameObject("Guard");
        guard.transform.position = new Vector3(6, 0);
        guard.AddComponent<Collider2D>();
        var enemy = guard.AddComponent<Enemy>();
        // The guard starts on its first waypoint and patrols between (6, 0) and (6, 6).
        enemy.points = new[] { new Vector2(6, 0), new Vector2(6, 6) };
        enemy.speed = 2;
        enemy._EnemyAnim = guard.AddComponent<Animator>();
        enemy.youDiedPanel = new GameObject("YouDiedPanel");
        var exit = new GameObject("Exit");
        exit.transform.position = new Vector3(0, 8);
        exit.AddComponent<Collider2D>().isTrigger = true;
        // The exit leads to the next index and wraps past 4, so from 4 it gives (4 + 1) % 5 = 0,
        // the menu.
        exit.AddComponent<Change_scene>().Scene_num = (buildIndex + 1) % 5;
    }

    public static string Do(string line)
    {
        // words[0] is the command. A missing argument throws and is caught below like any parse
        // error.
        var words = line.Split(' ');
        try
        {
            switch (words[0])
            {
                case "axis": Input.axes[words[1]] = float.Parse(words[2]); break;
                case "mouse": Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2])); break;
                case "hold": Input.held.Add(Enum.Parse<KeyCode>(words[1])); break;
                case "release": Input.held.Remove(Enum.Parse<KeyCode>(words[1])); break;
                // A pressed key lasts exactly one frame, since Frame clears Input.pressed after
                // Update. hold, release, axis and mouse only change input and run no frame.
                case "press": Input.pressed.Add(Enum.Parse<KeyCode>(words[1])); Engine.Frame(); break;
                // click acts as a UI button. It calls the public method of that name on every
                // active script that has one, then runs a frame.
                case "click": foreach (var script in Engine.Active<MonoBehaviour>()) script.GetType().GetMethod(words[1])?.Invoke(script, null); Engine.Frame(); break;
                case "run": for (int n = int.Parse(words[1]); n > 0; n--) Engine.Frame(); break;
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is not TargetInvocationException)
        {
            // Unknown commands and unreadable arguments give only this line, without the state. An
            // exception inside a clicked script comes wrapped in TargetInvocationException and is
            // not caught here.
            return $"cannot read: {line}\n";
        }
        // The state lists each object in creation order with its position to two decimals, its z
        // angle and any Animator parameters, with bools printed as True or False.
        var text = $"scene {SceneManager.buildIndex}, time scale {Time.timeScale}";
        foreach (var o in Engine.objects)
        {
            var p = o.transform.position;
            text += $"\n{o.name} {(o.activeSelf ? "shown" : "hidden")} at ({p.x:0.00}, {p.y:0.00}, {p.z:0.00}) facing {o.transform.eulerAngles.z:0}";
            foreach (var (name, value) in o.components.OfType<Animator>().SelectMany(a => a.parameters)) text += $" {name}={value}";
        }
        return text + "\n";
    }
}
