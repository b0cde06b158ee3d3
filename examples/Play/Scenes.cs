// The game's scenes, set up in code with just the objects, names, tags and inspector values that
// the scripts look up or are wired to. Scene files and art are not written: sprites and clips are
// blank placeholders.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each registered builder creates one scene's objects when Host loads that name. The helpers
/// return what they made, so calls can be nested to build parents, colliders and sprites in one
/// expression.
/// </summary>
public static class Scenes
{
    // In build order. One level layout stands for every level number and for hardcore.
    public static void Register()
    {
        Host.Register("menu", Menu);
        // The names "1" to "15" all use Level. Level reads Application.loadedLevelName while
        // building, so the registered name shapes its gem and secret IDs.
        for (int i = 1; i <= 15; i++) Host.Register(i.ToString(), Level);
        Host.Register("hardcore", Level);
        Host.Register("survival", Survival);
        Host.Register("help", Help);
        Host.Register("intro", Intro);
        Host.Register("rank", Rank);
    }

    /// <summary>
    /// The tag is set before the parent is assigned, and the position is local. Under "levels" at x
    /// 50, the "back" button at -7 ends up at world x 43.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Defaults to a solid 1 by 1 box centred on the object.
    /// </summary>
    static GameObject Box(GameObject go, float width = 1, float height = 1, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return go;
    }

    static GameObject Sprite(GameObject go)
    {
        go.AddComponent<SpriteRenderer>().sprite = Blank(go.name);
        return go;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent = null, string text = "")
    {
        var t = Make(name, x, y, parent).AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    static AudioSource Sound(string name, GameObject parent = null)
    {
        var source = Make(name, 0, 0, parent).AddComponent<AudioSource>();
        // Each clip is one second long, so a played sound reports isPlaying for one second.
        source.clip = new AudioClip(name, 1);
        return source;
    }

    static Sprite Blank(string name) { return new Sprite(name); }

    /// <summary>
    /// Frames("eye", 4) gives sprites named eye0 to eye3.
    /// </summary>
    static Sprite[] Frames(string name, int count) { return Enumerable.Range(0, count).Select(i => Blank(name + i)).ToArray(); }

    static GameObject Prefab(GameObject go)
    {
        Host.MakePrefab(go);
        return go;
    }

    static GameObject Camera(float y = 0)
    {
        var cam = Make("Main Camera", 0, y, null, "MainCamera");
        // Make placed the camera at z 0; it is moved back to z -10. Playing scenes pass y 2.
        cam.transform.localPosition = new Vector3(0, y, -10);
        // The "MainCamera" tag together with the Camera component is what Camera.main searches
        // for.
        cam.AddComponent<Camera>();
        return cam;
    }

    static void Palette()
    {
        // Six colours on the "MainColor" object.
        Make("MainColor").AddComponent<ColorCircleData>().colors = new[]
        {
            new Color(0.1f, 0.1f, 0.1f), new Color(0.9f, 0.2f, 0.2f), new Color(0.2f, 0.8f, 0.3f),
            new Color(0.2f, 0.4f, 0.9f), new Color(0.9f, 0.8f, 0.2f), new Color(0.7f, 0.3f, 0.8f),
        };
    }

    static void Menu()
    {
        Camera();
        Make("UIData").AddComponent<UIData>();
        // The analytics object that carries the picked mode to the next scene; made once.
        if (!GameObject.Find("Metrica")) Object.DontDestroyOnLoad(Make("Metrica"));
        Palette();
        var music = Make("music");
        music.AddComponent<AudioSource>();
        // Ten placeholder tracks, track1 to track10, each one second long.
        music.AddComponent<music_plays>().otherClip = Enumerable.Range(1, 10).Select(i => new AudioClip("track" + i, 1)).ToArray();
        Sprite(Make("bg")).AddComponent<BG_menu>();
        Sprite(Make("logo", 0, 3)).AddComponent<ScaleWidth>();
        Sprite(Make("gem_icon", -6, 4)).AddComponent<ScalePingPong>();

        var menu = Make("menu");
        menu.AddComponent<menu>();
        // Every menu button is a sprite with a 1 by 1 solid box, tagged "Button", under "menu" at
        // the given local offset.
        foreach (var (name, x, y) in new[] { ("play", 0, 1), ("hardcore", -3, -1), ("shop", 0, -1), ("survival", 3, -1), ("help_us", -5, -3), ("buy_gems", 0, -3), ("reward", 5, -3) })
            Sprite(Box(Make(name, x, y, menu, "Button")));
        GameObject.Find("play").AddComponent<ScaleZButton>();
        // The label is a child of "play", so it sits at play's position.
        var label = Text("t_play", 0, 0, GameObject.Find("play")).gameObject.AddComponent<Translate>();
        label.Rus = "Играть";
        label.Eng = "Play";
        Text("tt_gems", -5, 4, menu).gameObject.AddComponent<OnTextLayer>().SortingOrder = 2;
        Text("tt_secrets", 5, 4, menu);
        Text("tt_hardtime", -3, -2, menu);
        Text("tt_hardplace", -3, -2.5f, menu);
        Text("tt_survtime", 3, -2, menu);
        Text("tt_survplace", 3, -2.5f, menu);

        // Level select, 50 to the right.
        var levels = Make("levels", 50, 0, menu);
        Sprite(Box(Make("back", -7, 4, levels, "Button")));
        for (int i = 1; i <= 15; i++)
        {
            // Five columns and three rows, 3 units apart. i=1 gives (-6, 2), i=7 gives (-3, -1),
            // and i=15 gives (6, -4), all relative to "levels".
            var level = Sprite(Box(Make(i.ToString(), ((i - 1) % 5 - 2) * 3, 2 - (i - 1) / 5 * 3, levels, "ButtonLevel")));
            level.AddComponent<on_level_button>();
            Text("tt_timer", 0, -0.6f, level);
            Text("tt_death", 0.6f, -0.6f, level);
            Text("tt_level", 0, 0, level);
            // The lock and the three stars share one spot above the button.
            foreach (var part in new[] { "lock", "star1", "star2", "star3" }) Sprite(Make(part, 0, 0.6f, level));
        }

        // Skin shop, 100 to the right: the item's name is the skin number.
        var skins = Make("skins", 100, 0, menu);
        Sprite(Box(Make("back", -7, 4, skins, "Button")));
        Text("tt_gems2", 0, 4, skins);
        // The array index is the skin number and names the item, so skin 0 costs 0.
        var prices = new[] { 0, 5, 10, 20, 30, 50 };
        for (int i = 0; i < prices.Length; i++)
        {
            // Spaced 2.5 apart around the centre: skin 0 is at x -6.25 and skin 5 at x 6.25. Each
            // item has a 2 by 2 box.
            var item = Sprite(Box(Make(i.ToString(), (i - 2.5f) * 2.5f, 0, skins, "Skin"), 2, 2));
            item.AddComponent<OnItemShop>().price = prices[i];
            Text("t_price", 0, -0.8f, item);
            Sprite(Make("skin", 0, 0, item));
        }
    }

    // The joystick canvas, shade, timer, oil meter and sounds that every playing scene has.
    static GameObject Hud(GameObject cam)
    {
        Make("UIData").AddComponent<UIData>();
        Palette();
        Sprite(Make("sdwBg", 0, 0, cam));
        Text("CurTime", -6, 4, cam);
        // "joyRight" sits under a root "Canvas" object and starts inactive. It is returned for
        // Hero and "old", and the "jump" command switches it by name.
        var joyRight = Make("joyRight", 6, -3, Make("Canvas"));
        joyRight.active = false;
        var meter = Make("oil_meter", 5, 4, cam);
        meter.AddComponent<OilMeter>().oil = Sprite(Make("oil_dinamic", 0, 0, meter));
        Sound("s_gem");
        Sound("s_secret");
        Sound("s_completed");
        return joyRight;
    }

    static GameObject Hero(GameObject joyRight)
    {
        var hero = Make("Hero");
        // The name "face" is what Contacts uses to find the hero; the "Hero" tag goes on this
        // child, not on its "Hero" parent.
        var face = Box(Sprite(Make("face", 0, 0, hero, "Hero")));
        face.AddComponent<TrailRenderer>();
        face.AddComponent<Rigidbody2D>();
        var eye = Make("eye", 0, 0.2f, face);
        Sprite(Make("eye1", -0.15f, 0, eye));
        Sprite(Make("eye2", 0.15f, 0, eye));
        Make("hero_mover", 0, 0, face);
        var segment = Sprite(Make("s1", 0, 0, hero));
        segment.AddComponent<Rigidbody2D>();
        // The tail segment is tied to the face's body by a distance joint.
        segment.AddComponent<DistanceJoint2D>().connectedBody = face.GetComponent<Rigidbody2D>();
        Sound("s_hlup1", hero);
        Sound("s_hlup2", hero);
        Sound("s_hlup3", hero);

        var splash = Prefab(Sprite(Make("partSplash")));
        splash.AddComponent<GetLanguageSys>();
        var bigSplash = Prefab(Sprite(Make("partSplashBig")));
        bigSplash.AddComponent<ScaleDownPong>();
        // The piece is fully built before it is made a prefab, when it is assigned to
        // Control_face.
        var piece = Sprite(Make("piece"));
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<TrailRenderer>();
        piece.AddComponent<DistanceJoint2D>();
        piece.AddComponent<DistanceJoint2D>();
        piece.AddComponent<ApplyColor>();
        piece.AddComponent<PieceHero>();

        var control = face.AddComponent<Control_face>();
        control.joyRight = joyRight;
        control.partSplash = splash;
        control.partSplashBig = bigSplash;
        control.HeroPiece = Prefab(piece);
        control.eye = eye;
        face.AddComponent<EyeAnimate>().spr = Frames("eye", 4);
        face.AddComponent<ApplyColor>();
        face.AddComponent<generateDish>().count_segment = 4;
        // A solid floor 400 wide at y -1 under the whole level.
        Box(Make("ground", 0, -1), 400, 1).AddComponent<GroundCollide>();
        return face;
    }

    static GameObject Playing()
    {
        var cam = Camera(2);
        var main = cam.AddComponent<MainFunct>();
        // Three star thresholds: 10, 15 and 20.
        main.Star1 = 10;
        main.Star2 = 15;
        main.Star3 = 20;
        main.LevelCompleted = ResultsPanel();
        cam.AddComponent<CameraMovement>();
        return cam;
    }

    static GameObject ResultsPanel()
    {
        var panel = Sprite(Make("LevelCompleted"));
        // "t_oldscore" and "t_newrecord" share y 0.
        foreach (var (name, y) in new[] { ("t_lvlnum", 3.5f), ("t_death", 1), ("t_timer", 0.5f), ("t_oldscore", 0), ("t_newrecord", 0) })
            Text(name, 0, y, panel);
        for (int i = 1; i <= 3; i++)
        {
            var star = Sprite(Make("star" + i, 5, 2.5f, panel));
            star.AddComponent<AudioSource>().clip = new AudioClip("star", 1);
            // Star timers of 0.5, 1.0 and 1.5 stagger the three stars.
            star.AddComponent<star_complete>().timer = 0.5f * i;
        }
        foreach (var (name, x) in new[] { ("b_repeat", -3), ("b_next", 0), ("b_menu", 3) })
            Sprite(Box(Make(name, x, -2, panel, "Button")));
        return Prefab(panel);
    }

    // A trigger that spawns its prefab on the camera the first time the hero enters it.
    static void Spawner(string name, float x, GameObject prefab)
    {
        // The trigger is a 1 by 1 box. The prefab passed in is registered with Host.MakePrefab
        // here.
        Sprite(Box(Make(name, x, 0), 1, 1, true)).AddComponent<OnTrig>().pref = Prefab(prefab);
    }

    static void Level()
    {
        var cam = Playing();
        var joyRight = Hud(cam);
        var face = Hero(joyRight);

        Box(Make("wall", 3, 1), 1, 4);
        var level = Application.loadedLevelName;
        var gem = Box(Sprite(Make("gem", 6, 0, null, "Gem")), 1, 1, true).AddComponent<OnGem>();
        // IDs are built from the level name: level "3" gives "3_gem_a" and "3_gem_b".
        gem.ID = level + "_gem_a";
        var freeGem = Box(Sprite(Make("gem_free", 7, 0, null, "Gem")), 1, 1, true).AddComponent<OnGem>();
        freeGem.ID = level + "_gem_b";
        freeGem.NoDestroy = true;
        Box(Sprite(Make("secret", 8, 2, null, "Secret")), 1, 1, true).AddComponent<OnSecretsTrigger>().ID = level + "_secret_a";
        Box(Make("secret_point", 8, 4), 1, 1, true).AddComponent<SecretPoint>();
        // Nested as health, then health_body, then trigHealth, which is a trigger with no script
        // of its own.
        Box(Sprite(Make("trigHealth", 0, 0, Make("health_body", 0, 0, Make("health", 9, 0)))), 1, 1, true);
        // A trigger 1 wide and 2 high, tagged "Finish", at x 40.
        Box(Make("finish", 40, 0, null, "Finish"), 1, 2, true);

        var spike = Box(Sprite(Make("spike", 12, 0, null, "Killer"))).AddComponent<SpikeMover>();
        spike.timeSleep = 1;
        spike.timeActive = 1;
        var axe = Box(Sprite(Make("axe", 15, 3, null, "Killer"))).AddComponent<Axe>();
        axe.maxRot = 45;
        axe.speed = 60;
        Box(Sprite(Make("saw", 18, 0, null, "Killer"))).AddComponent<Rotate>().speed = 10;
        Sprite(Make("pendulum", 21, 3)).AddComponent<RotateZ_pingpong>();
        var platform = Box(Sprite(Make("platform", 24, 0)), 2, 0.5f);
        // "EndPoint" is the platform's child at local (4, 0).
        Make("EndPoint", 4, 0, platform);
        platform.AddComponent<MovementAB>().speed = 2;
        Box(Sprite(Make("press", 27, 5, null, "Killer"))).AddComponent<MovementDown>().LateStart = 2;
        // The turret is given the hero's face.
        Sprite(Make("turret", 20, 4)).AddComponent<LookAt>().main = face;
        Sprite(Make("sliv", 5, 3)).AddComponent<Sliv_out>().spr = Frames("sliv", 3);
        Sprite(Make("old", -5, 5)).AddComponent<old>().joyRight = joyRight;

        var push = Box(Sprite(Make("button", 31, 0)), 1, 1, true).AddComponent<button>();
        push.Door = Door("door", 32);
        push.SpriteOff = Blank("button_off");
        var plate = Box(Sprite(Make("plate", 35, 0)), 1, 1, true).AddComponent<button_press>();
        plate.Door = Door("gate", 36);
        plate.SpriteOn = Blank("plate_on");
        plate.SpriteOff = Blank("plate_off");

        // Built at the origin and handed to Spawner, which makes it a prefab.
        var bullet = Box(Sprite(Make("bullet", 0, 0, null, "Killer")));
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<PushOnBullet>();
        Spawner("trig_bullet", 10, bullet);
        var mini = Make("mini");
        var gish = mini.AddComponent<MiniGish>();
        gish.trigger = Box(Make("mini_trigger", 0, 0, mini), 1, 1, true);
        gish.spher = Sprite(Make("spher", 0, 0, mini));
        gish.spher.AddComponent<Rigidbody2D>();
        Spawner("trig_mini", 11, mini);
        var hintMove = Sprite(Make("hint_move"));
        hintMove.AddComponent<less1>().x_more = 3;
        Spawner("trig_less1", 13, hintMove);
        var hintJump = Sprite(Make("hint_jump"));
        hintJump.AddComponent<less2>();
        Spawner("trig_less2", 14, hintJump);
        var hintTap = Sprite(Make("hint_tap"));
        hintTap.AddComponent<less3>();
        hintTap.AddComponent<lessClick>();
        Spawner("trig_tap", 16, hintTap);
    }

    static GameObject Door(string name, float x)
    {
        var go = Make(name, x, 0);
        var opens = go.AddComponent<door>();
        // The door's wall is a solid 1 by 3 child box.
        opens.wall = Box(Sprite(Make(name + "_wall", 0, 0, go)), 1, 3);
        opens.minY = -3;
        return go;
    }

    static void Survival()
    {
        var cam = Playing();
        Hero(Hud(cam));
        var generation = Make("_SURVIVAL_GENERATION").AddComponent<SurvivalGeneration>();
        // Two chunk prefabs, of type 1 and type 0.
        generation.enemy = new[] { Chunk("chunk_spikes", 1), Chunk("chunk_plain", 0) };
        var saw = Box(Sprite(Make("saw_fly", 0, 0, null, "Killer")));
        saw.AddComponent<SawFly>();
        // The flying saw becomes a prefab held by the fire, a 2 by 10 killer box at x -15.
        Box(Sprite(Make("fire", -15, 0, null, "Killer")), 2, 10).AddComponent<SurvivalFire>().saw = Prefab(saw);
    }

    static GameObject Chunk(string name, int type)
    {
        var chunk = Make(name);
        chunk.AddComponent<EmptyGeneration>().type = type;
        foreach (var part in new[] { "links1", "links2", "links3", "plesen1", "plesen2", "plesen3" })
            Sprite(Make(part, 0, 2, chunk));
        // Five killer spikes, spike1 to spike5, at the chunk's origin.
        for (int i = 1; i <= 5; i++) Box(Sprite(Make("spike" + i, 0, 0, chunk, "Killer")));
        return Prefab(chunk);
    }

    static void Help()
    {
        Camera();
        Make("helpme").AddComponent<helpme>();
        // Both texts share one spot; the object names "Rus" and "Eng" tell them apart.
        Text("Rus", 0, 0, null, "Помоги нам: расскажи друзьям об игре.");
        Text("Eng", 0, 0, null, "Help us: tell your friends about the game.");
    }

    static void Intro()
    {
        Camera();
        var intro = Sprite(Make("intro"));
        intro.AddComponent<IntroScript>();
        intro.AddComponent<MovementDown>().speed = 0.5f;
        var shade = Sprite(Make("bpixel"));
        // Fully transparent black.
        shade.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
    }

    static void Rank()
    {
        Camera();
        var names = new[] { "Oily", "Blob", "Drop", "Puddle", "Slick" };
        var scores = new[] { "412", "388", "351", "297", "240" };
        for (int i = 1; i <= names.Length; i++)
        {
            // Rows named "1" to "5" at y 3 down to -1.
            var row = Make(i.ToString(), 0, 4 - i);
            row.AddComponent<TextMesh>();
            var rank = row.AddComponent<b>();
            rank.Names = names;
            rank.Scores = scores;
            Text("name", 1, 0, row);
            Text("score", 5, 0, row);
        }
        var yours = Make("YOR_RANK_PLACE", 0, -3);
        yours.AddComponent<TextMesh>();
        // The player's own row gets no Names or Scores.
        yours.AddComponent<b>();
        Text("your_place", 1, -3);
        Text("your_time", 5, -3);
    }
}
