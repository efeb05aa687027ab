// The start: builds the scenes as Unity's scene files and buttons do, and plays typed lines.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Click handlers by object name for the scene now built; each builder replaces the whole map,
    /// so clicks from the previous scene stop working.
    /// </summary>
    static Dictionary<string, Action> clicks;

    public static void Main(string[] args)
    {
        Setup(args.Contains("touch"));
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Play(line));
    }

    /// <summary>
    /// LoadScene clears the engine's object, coroutine and overlap lists before building, so
    /// calling Setup again starts a fresh Intro, though Time.time keeps growing.
    /// </summary>
    public static void Setup(bool touch)
    {
        Input.touchSupported = touch;
        SceneManager.builders["Intro"] = Intro;
        SceneManager.builders["Main"] = Game;
        SceneManager.LoadScene("Intro");
    }

    public static string Play(string line)
    {
        // A line with no number runs one 0.02-second frame; if several numbers appear, the last
        // one wins.
        float seconds = Engine.step;
        foreach (var word in line.Split())
        {
            var axis = word.Split('=');
            // Words are tried in this order: a number sets the run time, and Name=value sets an
            // axis. A click needs both a handler and an active object of that name. Anything else
            // is held as a button for this line. Clicks run before any frame; for example,
            // Vertical=1 1 holds the axis at 1 for 50 frames.
            if (float.TryParse(word, out var n))
                seconds = n;
            else if (axis.Length == 2 && float.TryParse(axis[1], out n))
                Input.axes[axis[0]] = n;
            else if (clicks.ContainsKey(word) && GameObject.Find(word) != null)
                clicks[word]();
            else
                Input.buttons.Add(word);
        }
        Engine.Run(seconds);
        // Buttons and axes last for one line only, so the next line starts with nothing held.
        Input.buttons.Clear();
        Input.axes.Clear();
        // Each active object shows as its Text, as the player's y, or as its name. Equal labels
        // are merged into one entry with an xN count, in list order.
        var shown = Engine.objects.Where(o => o.activeInHierarchy)
            .GroupBy(o => o.GetComponent<Text>()?.text ?? (o.name == "Player" ? $"Player y={o.transform.position.y:0.00}" : o.name));
        return $"{Time.time:0.00}s, " + string.Join(", ", shown.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name) { tag = name };
        o.transform.position = new(x, y, 0);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    static void Intro()
    {
        // Only Continue and Picture1 start active, so until something activates the Start object,
        // Play treats Start as a held button.
        var page = Make("Continue").AddComponent<Continue>();
        page.picture1 = Make("Picture1");
        page.picture2 = Make("Picture2", active: false);
        page.StartButton = Make("Start", active: false);
        clicks = new() { ["Continue"] = page.nextPage, ["Start"] = page.StartGame };
    }

    static void Game()
    {
        // The inactive Prefabs parent keeps the templates out of every frame. Instantiate makes
        // copies without a parent, so the copies run.
        var prefabs = Make("Prefabs", active: false);
        var bullet = Make("Bullet", parent: prefabs);
        bullet.AddComponent<Bullet>().speed = 10;
        var enemyBullet = Make("EnemyBullet", parent: prefabs);
        enemyBullet.AddComponent<EnemyBullet>().speed = 5;
        foreach (var shot in new[] { bullet, enemyBullet })
        {
            shot.AddComponent<Rigidbody2D>();
            shot.AddComponent<Collider2D>().size = new(0.2f, 0.2f);
        }
        var enemy = Make("Enemy", parent: prefabs);
        enemy.AddComponent<Collider2D>();
        var gun = enemy.AddComponent<EnemyController>();
        gun.shot = enemyBullet;
        // Instantiate swaps any field holding the original's transform for the copy's, so each
        // spawned enemy fires from itself.
        gun.shotSpawn = enemy.transform;
        for (int y = -3; y <= 3; y += 3)
        {
            var spawner = Make("Spawner", 7, y).AddComponent<SpawnEnemies>();
            spawner.enemy = enemy;
            spawner.spawn = spawner.transform;
        }
        var zone = Make("Zone");
        // Centred at the origin, it covers x from -10 to 10 and y from -6 to 6.
        zone.AddComponent<Collider2D>().size = new(20, 12);
        zone.AddComponent<Destroy>();
        var player = Make("Player", -7, 0, Make("Ship"));
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var ship = player.AddComponent<PlayerController>();
        ship.shot = bullet;
        ship.shotSpawn = player.transform;
        ship.fireRate = 0.25f;
        ship.ScoreText = Make("ScoreText").AddComponent<Text>();
        ship.LivesText = Make("LivesText").AddComponent<Text>();
        ship.FinalText = Make("FinalText");
        ship.UpButton = Make("Up");
        ship.DownButton = Make("Down");
        ship.FireButton = Make("Fire");
        var restart = (ship.RestartButton = Make("Restart")).AddComponent<Restart>();
        clicks = new() { ["Restart"] = restart.RestartGame, ["Up"] = ship.Up, ["Down"] = ship.Down, ["Fire"] = ship.Fire };
    }
}
