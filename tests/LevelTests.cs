/*
 * Plays scenes of the game and checks what its scripts do. Each test starts a scene by name with a
 * list of commands, such as wait, steer, touch, leave, jump on and off, tap and load, and can add
 * more with Do. It then reads objects, positions, colours, sprites, sounds and player prefs. Start
 * and Do return the text of what happened, which the tests search for lines such as "+ name" for a
 * new object, "- name" for a removed one, "scene N" for a load and "time scale 1". Prefs set
 * before Start are still there during the run, so a test can seed a skin, a death count, a best
 * time or an unlocked level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Session
{
    [Fact]
    public void The_hero_takes_the_selected_skin_colour()
    {
        // Skin 3 picks the fourth entry of the colour list on MainColor, and the face, both ends
        // of its trail and the trail material's _EmisColor must all take that entry.
        PlayerPrefs.SetInt("skin", 3);
        Start("1");
        var colour = Find("MainColor").GetComponent<ColorCircleData>().colors[3];
        var trail = Find("face").GetComponent<TrailRenderer>();
        Assert.Equal(colour, Colour("face"));
        Assert.Equal(colour, trail.startColor);
        Assert.Equal(colour, trail.endColor);
        Assert.Equal(colour, trail.material.GetColor("_EmisColor"));
    }

    [Fact]
    public void A_level_fades_in_counts_real_seconds_and_the_camera_closes_on_the_hero()
    {
        Start("1");
        // The shade sdwBg starts almost opaque and must be fully clear after half a second. After
        // a second in all, CurTime must read 1 to 1.05.
        Assert.True(Colour("sdwBg").a > 0.9f);
        Do("wait 0.5");
        Assert.True(Colour("sdwBg").a <= 0);
        Do("wait 0.5");
        Assert.InRange(float.Parse(Text("CurTime")), 1f, 1.05f);

        // After a second of steering right, the camera must trail the hero by one to two units in
        // x and sit two units above it, to one decimal place.
        Do("steer 1", "wait 1", "steer 0");
        float hero = At("face").position.x, camera = At("Main Camera").position.x;
        Assert.InRange(camera, hero - 2, hero - 1);
        Assert.Equal(At("face").position.y + 2, At("Main Camera").position.y, 1);
    }

    [Fact]
    public void Steering_rolls_and_moves_the_hero_and_turns_the_eye()
    {
        // Half a second of steering right must move the face 3 to 4 units and roll hero_mover 100
        // to 120 degrees. The eye faces right with a positive x scale and stays within 0.2 to the
        // left of the face. Then 0.1 s of steering left must flip the eye's x scale negative.
        Start("1", "steer 1", "wait 0.5");
        Assert.InRange(At("face").position.x, 3f, 4f);
        Assert.InRange(At("hero_mover").localEulerAngles.z, 100f, 120f);
        Assert.True(At("eye").localScale.x > 0);
        Assert.InRange(At("face").position.x - At("eye").position.x, 0, 0.2f);
        Do("steer -1", "wait 0.1");
        Assert.True(At("eye").localScale.x < 0);
    }

    [Fact]
    public void A_jump_from_the_ground_costs_mass_drops_a_splash_and_a_piece_and_alternates_sounds()
    {
        // With the ground touched and jump held for 0.05 s, mass goes from 100 to 95, the face
        // shrinks to 0.84 and the oil meter shows 95 / 100 = 0.95. A splash and a piece are
        // created, s_hlup1 plays and the face rises at 19.
        var output = Start("1", "touch ground", "jump on", "wait 0.05");
        Assert.Equal(95, Hero().weght);
        Assert.Equal(0.84f, At("face").localScale.x, 3);
        Assert.Equal(0.95f, At("oil_dinamic").localScale.x, 3);
        Assert.Contains("+ partSplash(Clone)", output);
        Assert.Contains("+ piece(Clone)", output);
        Assert.True(Playing("s_hlup1"));
        Assert.False(Playing("s_hlup2"));
        Assert.Equal(19, Find("face").GetComponent<Rigidbody2D>().velocity.y, 3);

        // Holding jump for 0.15 s more gives a second jump: mass drops to 90 and the other sound,
        // s_hlup2, plays.
        Do("wait 0.15", "jump off");
        Assert.Equal(90, Hero().weght);
        Assert.True(Playing("s_hlup2"));
    }

    [Fact]
    public void No_jump_without_ground_and_a_wall_jump_pushes_away_from_the_wall()
    {
        // Holding jump for 0.1 s without touching anything must leave the mass at 100. After
        // touching a wall, a jump costs 5 and sets the x velocity to -8.
        Start("1", "jump on", "wait 0.1", "jump off");
        Assert.Equal(100, Hero().weght);
        Do("touch wall", "jump on", "wait 0.03");
        var velocity = Find("face").GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(-8, velocity.x, 3);
        Assert.Equal(95, Hero().weght);
    }

    [Fact]
    public void The_body_segments_are_built_the_eyes_blink_and_a_piece_stops_being_physical()
    {
        Start("1");
        // Four s1 clones hang under the face, with joint distances rising in steps of 0.125 up to
        // 0.5. The second joint ties to the first segment and the third to the face itself.
        var segments = At("face").Cast<Transform>().Where(t => t.name == "s1(Clone)").ToArray();
        Assert.Equal(4, segments.Length);
        var joints = segments.Select(s => s.GetComponent<DistanceJoint2D>()).ToArray();
        Assert.Equal(new[] { 0.125f, 0.25f, 0.375f, 0.5f }, joints.Select(j => j.distance));
        Assert.Same(segments[0].GetComponent<Rigidbody2D>(), joints[1].connectedBody);
        Assert.Same(Find("face").GetComponent<Rigidbody2D>(), joints[2].connectedBody);

        // While steering, eye1 must show frame eye2 at 0.15 s and eye2 must show eye3 a further
        // 0.1 s later.
        Do("steer 1", "wait 0.15");
        Assert.Equal("eye2", Sprite("eye1"));
        Do("wait 0.1");
        Assert.Equal("eye3", Sprite("eye2"));

        // The jump's piece must keep its body at 0.05 + 2.9 = 2.95 s and lose its Rigidbody2D,
        // joint and PieceHero script by 3.05 s. The piece object itself stays.
        Do("steer 0", "touch ground", "jump on", "wait 0.05", "jump off", "wait 2.9");
        Assert.Equal("eye0", Sprite("eye1"));
        Assert.NotNull(Find("piece(Clone)").GetComponent<Rigidbody2D>());
        Do("wait 0.1");
        Assert.Null(Find("piece(Clone)").GetComponent<Rigidbody2D>());
        Assert.Null(Find("piece(Clone)").GetComponent<DistanceJoint2D>());
        Assert.Null(Find("piece(Clone)").GetComponent<PieceHero>());
    }

    [Fact]
    public void Health_adds_mass_up_to_one_hundred_and_the_oil_meter_shows_weight_over_one_hundred()
    {
        // Two jumps within 0.2 s bring the mass to 90. Touching the health pickup removes it and
        // adds 5, giving 95, so the oil meter reads 0.95.
        Start("1", "touch ground", "jump on", "wait 0.2", "jump off");
        Assert.Equal(90, Hero().weght);
        Assert.Contains("- health", Do("touch trigHealth"));
        Assert.Equal(95, Hero().weght);
        Assert.Equal(0.95f, At("oil_dinamic").localScale.x, 3);

        // Sending SetWeights 50 straight to the meter must show 50 / 100 = 0.5.
        Find("oil_meter").SendMessage("SetWeights", 50);
        Assert.Equal(0.5f, At("oil_dinamic").localScale.x);
    }

    [Fact]
    public void A_killer_kills_the_hero_darkens_the_shade_counts_the_death_and_restarts()
    {
        // Touching a spike in scene 3 makes a big splash and removes Hero. A second later the
        // shade is 0.3 to 0.6 dark. At 1.5 s scene 3 reloads, with the death count 3d at 1 and a
        // face present again.
        var output = Start("3", "touch spike");
        Assert.Contains("+ partSplashBig(Clone)", output);
        Assert.Contains("- Hero", output);
        Do("wait 1");
        Assert.InRange(Colour("sdwBg").a, 0.3f, 0.6f);
        Assert.Contains("scene 3", Do("wait 0.5"));
        Assert.Equal(1, PlayerPrefs.GetInt("3d"));
        Assert.NotNull(Find("face"));
    }

    [Fact]
    public void Finishing_shows_the_results_and_sets_a_record_stars_and_the_next_level()
    {
        // With 2 deaths stored for level 1 and a finish at 1 s, no results appear after 2 s but
        // they do by 2.2 s. They show the level number, the stored death count and CurTimer as
        // text, and a new record with no old score.
        PlayerPrefs.SetInt("1d", 2);
        Start("1", "wait 1", "touch finish", "wait 2");
        Assert.Null(Find("LevelCompleted(Clone)"));
        Do("wait 0.2");
        Assert.Equal("1", Text("t_lvlnum"));
        Assert.Equal("2", Text("t_death"));
        float time = Find("Main Camera").GetComponent<MainFunct>().CurTimer;
        Assert.Equal(time + "", Text("t_timer"));
        Assert.NotNull(Find("t_newrecord"));
        Assert.Null(Find("t_oldscore"));
        // The finish time becomes 1t, the stars 1s become 3 and level 2 is unlocked. By 2.8 s
        // star1 is pulsing and playing, and star3 carries star_complete.
        Assert.Equal(time, PlayerPrefs.GetFloat("1t"));
        Assert.Equal(3, PlayerPrefs.GetInt("1s"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Do("wait 0.6");
        Assert.NotNull(Find("star1").GetComponent<ScaleUpPong>());
        Assert.True(Playing("star1"));
        Assert.NotNull(Find("star3").GetComponent<star_complete>());
    }

    [Fact]
    public void A_tie_is_no_record()
    {
        // The stored best of 0.02 equals this run's time, so the old score shows and no new record
        // appears.
        PlayerPrefs.SetFloat("1t", 0.02f);
        Start("1", "touch finish", "wait 2.2");
        Assert.Equal("0.02", Text("t_oldscore"));
        Assert.Null(Find("t_newrecord"));
    }

    [Fact]
    public void A_slow_finish_loses_stars_by_threshold_but_keeps_the_best_stars()
    {
        PlayerPrefs.SetInt("level", 9);
        PlayerPrefs.SetInt("2s", 3);
        PlayerPrefs.SetFloat("2t", 5);
        // A 12 s finish in level 2 loses star1 but keeps star2 and star3 on screen. The stored 3
        // stars and best of 5 s stay, and so does the unlocked level 9, which is above the next
        // level.
        Start("2", "wait 12", "touch finish", "wait 2.2");
        Assert.Null(Find("star1"));
        Assert.NotNull(Find("star2"));
        Assert.NotNull(Find("star3"));
        Assert.Equal(3, PlayerPrefs.GetInt("2s"));
        Assert.Equal(5, PlayerPrefs.GetFloat("2t"));
        Assert.Equal("5", Text("t_oldscore"));
        Assert.Equal(9, PlayerPrefs.GetInt("level"));
    }

    [Theory]
    [InlineData("4", "b_repeat", "4")]
    [InlineData("4", "b_next", "5")]
    [InlineData("15", "b_next", "help")]
    [InlineData("4", "b_menu", "menu")]
    public void Results_buttons_grow_back_then_act(string level, string button, string scene)
    {
        // At 0.1 s after the tap, the button is growing back at a scale of 0.85 to 0.9. Its scene
        // loads only after a further 0.6 s: repeat reloads 4, next goes from 4 to 5, next from 15
        // goes to help, and menu goes to menu.
        Start(level, "touch finish", "wait 2.2", "tap " + button, "wait 0.1");
        Assert.InRange(At(button).localScale.x, 0.85f, 0.9f);
        Assert.Contains("scene " + scene, Do("wait 0.6"));
    }

    [Fact]
    public void A_gem_counts_once_per_id_and_a_no_destroy_gem_every_time()
    {
        // The gem is removed, the Gem count reaches 5 and s_gem plays. Each touch of gem_free adds
        // one more.
        var output = Start("1", "touch gem");
        Assert.Contains("- gem", output);
        Assert.Equal(5, PlayerPrefs.GetInt("Gem"));
        Assert.True(Playing("s_gem"));
        Do("touch gem_free");
        Assert.Equal(6, PlayerPrefs.GetInt("Gem"));

        // After scene 1 reloads, the collected gem stays gone, yet gem_free still counts, so the
        // total reaches 7.
        Do("load 1");
        Assert.Null(Find("gem"));
        Do("touch gem_free");
        Assert.Equal(7, PlayerPrefs.GetInt("Gem"));
    }

    [Fact]
    public void A_secret_counts_once_per_level_and_a_secret_point_once_per_level()
    {
        // In level 1 the secret and the secret point each add 1. After a reload the secret is
        // gone, and touching the point again leaves SecretCount at 1. Level 2 adds one of each.
        Start("1", "touch secret", "touch secret_point");
        Assert.Equal(1, PlayerPrefs.GetInt("Secrets"));
        Assert.Equal(1, PlayerPrefs.GetInt("SecretCount"));
        Assert.True(Playing("s_secret"));
        Do("load 1", "touch secret_point");
        Assert.Null(Find("secret"));
        Assert.Equal(1, PlayerPrefs.GetInt("SecretCount"));
        Do("load 2", "touch secret", "touch secret_point");
        Assert.Equal(2, PlayerPrefs.GetInt("Secrets"));
        Assert.Equal(2, PlayerPrefs.GetInt("SecretCount"));
    }

    [Fact]
    public void A_button_opens_its_door_for_good_and_a_plate_lowers_the_wall_while_pressed()
    {
        // Pressing the button for a second turns its sprite off and lowers door_wall by about 1.5.
        // Once the button is left, the door is removed within 1.1 s.
        Start("1", "touch button", "wait 1");
        Assert.Equal("button_off", Sprite("button"));
        Assert.InRange(At("door_wall").localPosition.y, -1.6f, -1.4f);
        Do("leave button", "wait 1.1");
        Assert.Null(Find("door_wall"));

        // The plate holds gate_wall at -3 while pressed. After the plate is left, the wall is back
        // up to -1.4 to -1.2 within 1 s and fully home at 0 after 2 s.
        Do("touch plate", "wait 2");
        Assert.Equal("plate_on", Sprite("plate"));
        Assert.Equal(-3, At("gate_wall").localPosition.y);
        Do("leave plate", "wait 1");
        Assert.Equal("plate_off", Sprite("plate"));
        Assert.InRange(At("gate_wall").localPosition.y, -1.4f, -1.2f);
        Do("wait 1");
        Assert.Equal(0, At("gate_wall").localPosition.y);
    }

    [Fact]
    public void Hazards_swing_spin_rock_rise_and_sleep_go_back_and_forth_move_down_and_aim()
    {
        // After 1 s the saw must read 100 + 10 / 6 degrees, the platform must be near 26 and the
        // press at 5. The turret must aim at 360 - 168.69 = 191.31 degrees.
        Start("1", "wait 1");
        Assert.Equal(100 + 10 / 6f, At("saw").eulerAngles.z, 1);
        Assert.InRange(At("platform").position.x, 25.9f, 26.1f);
        Assert.Equal(5, At("press").position.y);
        Assert.Equal(360 - 168.69f, At("turret").eulerAngles.z, 1);
        Do("wait 0.5");
        // The spike is up, at y 0, at 1.5 s. After that it reads -2.7 and 0 on alternate seconds.
        Assert.Equal(0, At("spike").localPosition.y);
        float axe = 0;
        for (int i = 0; i < 4; i++)
        {
            Do("wait 1");
            axe = System.Math.Max(axe, Swing(At("axe").eulerAngles.z));
            Assert.InRange(Swing(At("pendulum").eulerAngles.z), -16f, 16f);
            Assert.Equal(i % 2 == 0 ? -2.7f : 0, At("spike").localPosition.y);
        }
        // Over the four sampled seconds the axe must swing past 45 degrees and end below its
        // largest sample. The platform stays within 24 to 28 and the press ends near -12.5.
        Assert.True(axe > 45);
        Assert.True(Swing(At("axe").eulerAngles.z) < axe);
        Assert.InRange(At("platform").position.x, 24f, 28f);
        Assert.InRange(At("press").position.y, -13f, -12f);
    }

    /// <summary>
    /// Maps an angle in 0..360 to -180..180, so 350 becomes -10 and a swing on either side can be
    /// bounded.
    /// </summary>
    static float Swing(float z) { return z > 180 ? z - 360 : z; }

    [Fact]
    public void A_trigger_spawns_its_prefab_on_the_camera_once()
    {
        // The trigger is removed, and one step later its bullet is a child of the camera at
        // (-2.75, -1), moving at 6600 in x.
        var output = Start("1", "touch trig_bullet", "wait 0.02");
        Assert.Contains("- trig_bullet", output);
        var bullet = Find("bullet(Clone)");
        Assert.Same(At("Main Camera"), bullet.transform.parent);
        Assert.Equal(new Vector3(-2.75f, -1, 0), bullet.transform.localPosition);
        Assert.Equal(6600, bullet.GetComponent<Rigidbody2D>().velocity.x, 1);

        // The mini trigger sets spher rising at 110. mini_trigger is on layer 0 at 0.5 s and on
        // layer 11 by 1.1 s.
        Do("touch trig_mini", "wait 0.5");
        Assert.Equal(110, Find("spher").GetComponent<Rigidbody2D>().velocity.y, 1);
        Assert.Equal(0, Find("mini_trigger").layer);
        Do("wait 0.6");
        Assert.Equal(11, Find("mini_trigger").layer);
    }

    [Fact]
    public void Tutorial_pauses_stop_time_until_the_hero_passes_or_a_tap()
    {
        // Touching trig_tap stops time, so the face stays at 0 even while steering. Tapping the
        // face sets the time scale back to 1 and removes hint_tap.
        Start("1", "touch trig_tap", "steer 1", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, At("face").position.x);
        Assert.Contains("time scale 1", Do("tap face"));
        Assert.Null(Find("hint_tap(Clone)"));

        // With steering already on, trig_less1 leaves time at 1 and shows no hint_move. Once
        // steering stops, trig_less2 pauses time and shows hint_jump.
        Do("wait 0.5", "touch trig_less1", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("hint_move(Clone)"));
        Do("steer 0", "touch trig_less2", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("hint_jump(Clone)"));

        // In a fresh run, touching trig_less1 before steering pauses time and shows hint_move,
        // even though steering starts right after.
        Start("1", "touch trig_less1", "steer 1", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.NotNull(Find("hint_move(Clone)"));
    }

    [Fact]
    public void Level_effects_cycle_frames_drift_away_and_pop()
    {
        // The sliv frames show sliv2 at 0.25 s and wrap back to sliv0 by 0.35 s.
        Start("1", "wait 0.25");
        Assert.Equal("sliv2", Sprite("sliv"));
        Do("wait 0.1");
        Assert.Equal("sliv0", Sprite("sliv"));

        // A jump's splash sinks below -2 within a second and is gone 3.1 s later.
        Do("touch ground", "jump on", "wait 0.02", "jump off", "wait 1");
        Assert.True(At("partSplash(Clone)").position.y < -2);
        Do("wait 3.1");
        Assert.Null(Find("partSplash(Clone)"));

        // Touching the axe makes a big splash at a scale of 0.8 to 0.9 after 0.05 s and full size
        // 0.3 s later.
        Do("touch axe", "wait 0.05");
        Assert.InRange(At("partSplashBig(Clone)").localScale.x, 0.8f, 0.9f);
        Do("wait 0.3");
        Assert.Equal(1, At("partSplashBig(Clone)").localScale.x);
    }

    [Fact]
    public void The_old_controller_falls_and_rises_while_jump_is_held()
    {
        // The object old must fall below 5 within a second, and with jump held for 0.5 s it must
        // end higher than the point it fell to.
        Start("1", "wait 1");
        float fallen = At("old").position.y;
        Assert.True(fallen < 5);
        Do("jump on", "wait 0.5");
        Assert.True(At("old").position.y > fallen);
    }
}
