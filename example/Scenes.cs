// Does the engine's part that the scene files would: builds each scene's objects (../shared/SCENES.md),
// with the prefabs wired into the scripts' public fields, and holds what each button calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Gets 8 from the stub's LayerMask table; the battery, missiles, homing shots, bombs and
    /// shield are all put on it.
    /// </summary>
    static readonly int player = LayerMask.NameToLayer("player");

    // The buttons of the scene now open: the press and, for a held button, the release.
    public static readonly Dictionary<string, Action[]> Buttons = new Dictionary<string, Action[]>();

    /// <summary>
    /// Must run before the first Engine.Load, which looks the scene up by exact name and throws
    /// KeyNotFoundException for a name not added here.
    /// </summary>
    public static void Register()
    {
        int water = LayerMask.NameToLayer("Water");
        // Of the layers set in this file, only Default against player can still trigger: a missile
        // on player meets an invader on Default and invader shots meet the battery, while each
        // side's shots pass through its own side.
        Physics.IgnoreLayerCollision(0, 0);
        Physics.IgnoreLayerCollision(player, player);
        Physics.IgnoreLayerCollision(water, 0);
        Physics.IgnoreLayerCollision(water, player);
        Add("Title", Title);
        Add("Mainscene", () => Stage(1));
        Add("scene(Stage2)", () => Stage(2));
        Add("Stage3", () => Stage(3));
        Add("StageCloarScene", StageClear);
        Add("GameOver", GameOver);
    }

    /// <summary>
    /// Because Buttons is emptied before each build, only the open scene's handlers remain;
    /// Engine.Load runs this wrapper, so a scene change from Application.LoadLevel clears them too.
    /// </summary>
    static void Add(string name, Action build) => Engine.AddScene(name, () => { Buttons.Clear(); build(); });

    // Presses a button while its object is there and active, then runs the given seconds; a held button
    // is released after them.
    public static bool Press(string name, float seconds = 1 / 60f)
    {
        // Both checks must pass: the open scene registered the name, and GameObject.Find sees the
        // object, which it does only while that object is live and active, so a button a script
        // has hidden gives false and nothing runs.
        if (!Buttons.TryGetValue(name, out var press) || GameObject.Find(name) == null) return false;
        // The press runs between frames: objects it makes with new GameObject go live when the
        // next Step begins, while Instantiate makes its clone live at once.
        press[0]();
        Engine.Run(seconds);
        // For a held button the release follows the frames: "Left_Button 0.5" calls LeftPushDown,
        // runs 30 frames, then LeftPushUp, using the array taken before the frames even if they
        // changed scene.
        if (press.Length > 1) press[1]();
        return true;
    }

    static void Title()
    {
        var starting = Obj("Title").AddComponent<Starting>();
        // A live Text, so Print shows whatever Starting writes into it.
        starting.High_Score_Text = Text("HighScoreText");
        Button("Start_Button", starting.OnClick);
    }

    static void Stage(int stage)
    {
        // Tagged so that the stub's Camera.main finds it, which is how Print gets the background
        // colour.
        var camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<Camerascript>().scoreText = Text("ScoreText");

        // One effect prefab shared by kougeki, Missile, Bullet and, on stage 3, Bosskougeki.
        var hit = Effect("HitEffect");
        var shot = Prefab("InvaderShot", "Invader");
        shot.AddComponent<kougeki>().hiteffect = hit;
        // Projectile and item boxes are triggers, but the invader's is not; Engine.Triggers needs
        // only one box of a pair to be a trigger.
        Box(shot, 0.5f, 1, true);
        // Scripts reach prefabs only through these Transform fields; Instantiate copies public
        // fields, so a clone's kougeki still points at the shot prefab, which lies outside the
        // clone's own hierarchy.
        var invaderPrefab = Prefab("Invader", "Invader");
        var invader = invaderPrefab.AddComponent<Invader>();
        invader.kougeki = shot.transform;
        invader.invaderScoretext = Label("InvaderScoreText", false, 1);
        invader.destroyEffect = Effect("Explosion");
        invaderPrefab.AddComponent<MeshRenderer>();
        Box(invaderPrefab, 2, 2, false);

        var control = Obj("Gamecontrol").AddComponent<Gamecontrol>();
        control.invader = invaderPrefab.transform;
        control.starttxt = Label("StartText", true, 2);
        control.cleartxt = Label("ClearText", true);
        control.stage = stage;
        control.Invaderkz = 5;

        // Placed at (0, -12); Obj puts every other object at the origin unless it is given
        // coordinates.
        var batteryObject = Obj("Battery", 0, -12);
        batteryObject.tag = "Player";
        batteryObject.layer = player;
        var battery = batteryObject.AddComponent<Battery>();
        batteryObject.AddComponent<MeshRenderer>();
        Box(batteryObject, 2, 1, true);
        // The named argument leaves the tag "Untagged" while setting the player layer.
        var missile = Prefab("Missile", layer: player);
        missile.AddComponent<Missile>().hiteffect = hit;
        Box(missile, 0.5f, 1, true);
        battery.missile = missile.transform;
        var homing = Prefab("HomingShot", layer: player);
        homing.AddComponent<Bullet>().HitEffect = hit;
        Box(homing, 0.5f, 0.5f, true);
        battery.Kinokotrans = homing.transform;
        var bomb = Prefab("Bomb", layer: player);
        var bombScript = bomb.AddComponent<kinokougeki>();
        bombScript.itemID = 2;
        bombScript.hiteffect = Effect("BombBlast");
        bombScript.jeteffect = Effect("Jet", 0.2f);
        Box(bomb, 2, 2, true);
        battery.Bombstrans = bomb.transform;
        // Tagged Player like the battery and on the same layer.
        var shield = Prefab("Barryer", "Player", player);
        shield.AddComponent<Barryer>();
        Box(shield, 3, 2.5f, true);
        // Made directly rather than through Prefab, yet it never goes live, because Engine.Wake
        // skips any object whose root is a prefab; Instantiate clones it with the shield and keeps
        // its localPosition, so it stays on the shield.
        var sphere = new GameObject("Sphere (1)");
        sphere.transform.parent = shield.transform;
        sphere.AddComponent<Barryer_Tenmetu>();
        sphere.AddComponent<MeshRenderer>();
        battery.Barryertrans = shield.transform;

        Obj("Life").AddComponent<Life>().lifePrefab = Prefab("LifeIcon");
        // Two actions, press then release, which Press calls around the held frames.
        Button("Left_Button", battery.LeftPushDown, battery.LeftPushUp);
        Button("Right_Button", battery.RightPushDown, battery.RightPushUp);
        Button("RawImage", battery.Attack_push);
        Obj("AttackEffect").AddComponent<ButtonEffect>().gameObject.AddComponent<MeshRenderer>();
        // Button returns the GameObject, so ItemButton and a MeshRenderer go on the button's own
        // object.
        Button("Kinoko_Button", battery.kinoko_push_button).AddComponent<ItemButton>().gameObject.AddComponent<MeshRenderer>();
        Button("Bombs_Button", battery.bombs_push_button).AddComponent<ItemButton>().gameObject.AddComponent<MeshRenderer>();
        Button("Pause_Button", control.Pause_Button);
        Button("Pause_kaijo_Button", control.Pause_kaijo_Button);
        // Here Clear_Button calls Gamecontrol.OnClick; the StageClear scene maps the same name to
        // CleaeScript.OnClick.
        Button("Clear_Button", control.OnClick);

        var items = Obj("Item").AddComponent<Item>();
        // Ids 1 to 4 go into each prefab's CatchItems.ItemID; the bomb prefab's itemID of 2
        // matches BombsItem's.
        items.kinokotrans = ItemPrefab("KinokoItem", 1);
        items.bombstrans = ItemPrefab("BombsItem", 2);
        items.barryertrans = ItemPrefab("BarryerItem", 3);
        items.speedtrans = ItemPrefab("SpeedItem", 4);

        // Stage 1 gets neither block: stage 2 adds the spiky-ball maker and stage 3 the boss.
        if (stage == 2)
        {
            var ball = Prefab("SpikyBall", "Invader");
            ball.AddComponent<Kaiten_Script>();
            ball.AddComponent<MeshRenderer>();
            Box(ball, 1.5f, 1.5f, true);
            Obj("SpikyBallCreate").AddComponent<SpikyBallCreate>().Ball = ball.transform;
        }
        if (stage == 3)
        {
            var bossShot = Prefab("BossShot", "Invader");
            bossShot.AddComponent<Bosskougeki>().hiteffect = hit;
            Box(bossShot, 1, 1, true);
            var bossPrefab = Prefab("Boss3trans");
            var boss = bossPrefab.AddComponent<BossMoved>();
            bossPrefab.AddComponent<MeshRenderer>();
            Box(bossPrefab, 6, 3, true);
            boss.kougeki = bossShot.transform;
            // The boss gets the plain invader prefab as bosschild and shares the Gamecontrol's
            // ClearText label.
            boss.bosschild = invaderPrefab.transform;
            boss.Boss_score_text = Label("BossScoreText", false, 2);
            boss.cleartxt = control.cleartxt;
            boss.EndEffect = Effect("BossBlast");
            boss.DeathBoss = Effect("BossWreck", 2);

            var boss3 = Obj("Boss3").AddComponent<Boss3>();
            boss3.bosstrans = bossPrefab.transform;
            boss3.danger_txt = Label("DangerText", true, 3);
            boss3.pusheffect = Effect("Launcher");
            // Obj sets the world position before the parent is set, and the stub's parent setter
            // keeps localPosition, so the Slider, made at the origin, ends at (0, 15) under the
            // gauge.
            var gauge = Obj("HP_Gage", 0, 15);
            gauge.AddComponent<GageScript>();
            var slider = Obj("Slider");
            slider.transform.parent = gauge.transform;
            // Starts full and prints as "Slider: 1.00".
            slider.AddComponent<Slider>().value = 1;
            Obj("HP_Gage_Background", 0, 15).AddComponent<GageBKDestroy>();
        }
    }

    static void StageClear()
    {
        var clear = Obj("StageClear").AddComponent<CleaeScript>();
        clear._scoreText = Text("Scoretxt");
        clear._highscoreText = Text("HighScore");
        // It has only its Transform, so Print lists it by name and position.
        Obj("NewRecord");
        Button("Clear_Button", clear.OnClick);
        Button("Next_Button", clear.Next_level);
    }

    static void GameOver()
    {
        var gameover = Obj("Gameover").AddComponent<Gameover>();
        gameover.scoreText = Text("ScoreText");
        gameover.highscoreText = Text("HighScoreText");
        gameover.clicktxt = Label("ClickText", true);
        Button("Button", gameover.OnClick);
        Obj("NewRecord");
    }

    static GameObject Obj(string name, float x = 0, float y = 0)
    {
        // It goes live at the next Engine.Wake, which Load runs once the scene is built.
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, 0);
        return g;
    }

    static GameObject Prefab(string name, string tag = "Untagged", int layer = 0)
    {
        // The flag keeps it and its children out of the live list, so only its Instantiate clones
        // play; by default it is Untagged and on layer 0.
        var g = Engine.Prefab(new GameObject(name));
        g.tag = tag;
        g.layer = layer;
        return g;
    }

    static Text Text(string name) => Obj(name).AddComponent<Text>();

    static GameObject Button(string name, params Action[] press)
    {
        // Calling it again with the same name replaces the earlier actions but makes a second
        // object of that name.
        Buttons[name] = press;
        return Obj(name);
    }

    static void Box(GameObject g, float width, float height, bool trigger)
    {
        var box = g.AddComponent<BoxCollider>();
        // Depth 1 while the objects built here sit at z 0, so Overlap decides on x and y: a 2 by 2
        // invader at (0, 0) and a 0.5 by 1 missile at (1.2, 0) overlap, since 1.2 × 2 = 2.4 < 2.5.
        box.size = new Vector3(width, height, 1);
        box.isTrigger = trigger;
    }

    // Art is a blank placeholder: a MeshRenderer with nothing to draw.
    static Transform Label(string name, bool blink, float goesAfter = -1)
    {
        var g = Prefab(name);
        g.AddComponent<MeshRenderer>();
        if (blink) g.AddComponent<Tenmetsu>();
        // The default of -1 adds no time3sec, while 0 still adds one with timex 0.
        if (goesAfter >= 0) g.AddComponent<time3sec>().timex = goesAfter;
        return g.transform;
    }

    static Transform Effect(string name, float goesAfter = 1)
    {
        var g = Prefab(name);
        // Unlike Label, every effect gets a time3sec, with timex 1 unless given, as with 0.2 for
        // Jet and 2 for BossWreck.
        g.AddComponent<time3sec>().timex = goesAfter;
        return g.transform;
    }

    static Transform ItemPrefab(string name, int id)
    {
        var g = Prefab(name);
        // A 1.5 by 1.5 trigger on the Default layer, so the item can meet the battery's
        // player-layer box but not invaders.
        g.AddComponent<CatchItems>().ItemID = id;
        g.AddComponent<MeshRenderer>();
        Box(g, 1.5f, 1.5f, true);
        return g.transform;
    }
}
