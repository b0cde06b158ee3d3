/*
 * Drives the menu, hardcore and help scenes through Session's command strings, then checks the
 * stored PlayerPrefs, the TextMesh texts, transforms and colours after each step. Each test begins
 * from the cleared prefs, seed 7 and English language that the Session constructor sets. As a
 * result, first-run values such as ten gems and level 1 come from the game itself. Timing checks
 * pair a "wait" with a range: after a short wait an animation is partway, and after a longer one
 * it has finished. If an animation's speed changes, both the wait and the range must change with
 * it.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Session
{
    [Fact]
    public void First_run_grants_level_one_and_ten_gems_and_shows_them()
    {
        // With no prefs stored, the first menu start writes level 1, ten gems and s0, which marks
        // skin 0 as owned. The tt_ texts then show these values, and nine is the secret total.
        Start("menu");
        Assert.Equal(1, PlayerPrefs.GetInt("level"));
        Assert.Equal(10, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(1, PlayerPrefs.GetInt("s0"));
        Assert.Equal("10", Text("tt_gems"));
        Assert.Equal("10", Text("tt_gems2"));
        Assert.Equal("0 / 9", Text("tt_secrets"));
        Assert.Equal("0", Text("tt_hardtime"));
        Assert.Equal("0", Text("tt_hardplace"));
        Assert.Equal("0", Text("tt_survtime"));
    }

    [Fact]
    public void Stored_records_give_the_hardcore_and_survival_places_and_no_new_gems()
    {
        // Because a level is already stored, the first-run grant is skipped, so the gem count
        // stays at 3 and is not raised to 10.
        PlayerPrefs.SetInt("level", 4);
        PlayerPrefs.SetInt("Gem", 3);
        PlayerPrefs.SetInt("Secrets", 2);
        PlayerPrefs.SetFloat("hardcoret", 50);
        PlayerPrefs.SetFloat("survivalt", 175);
        Start("menu");
        Assert.Equal("3", Text("tt_gems"));
        Assert.Equal("2 / 9", Text("tt_secrets"));
        Assert.Equal("50", Text("tt_hardtime"));
        // The places are exact values the menu derives from the stored hardcoret and survivalt
        // times, so any change to that calculation must update 874 and 917.
        Assert.Equal("874", Text("tt_hardplace"));
        Assert.Equal("175", Text("tt_survtime"));
        Assert.Equal("917", Text("tt_survplace"));
    }

    [Fact]
    public void Play_and_back_slide_the_menu_and_the_tapped_button_pulses()
    {
        // After 0.1 s the menu is partway through its slide, between -30 and -20. By 0.3 s in
        // total it has reached -50.
        Start("menu", "tap play", "wait 0.1");
        Assert.Equal(1, At("Metrica").position.y);
        Assert.InRange(At("menu").position.x, -30f, -20f);
        Do("wait 0.2");
        Assert.Equal(-50, At("menu").position.x);
        // Once the menu has slid away, a hardcore tap is rejected with this message instead of
        // loading the scene.
        Assert.Equal(new[] { "hardcore is off the screen" }, Do("tap hardcore"));

        Do("tap levels/back");
        Assert.Equal(0, At("menu").position.x);
        Assert.Contains("scene help", Do("tap help_us"));
    }

    [Fact]
    public void Level_buttons_show_their_records_and_only_unlocked_levels_load()
    {
        // A stored level of 2 unlocks levels 1 and 2. The keys 1t, 1d and 1s hold level 1's time,
        // deaths and star value. With 1s at 1, only star3 of the three star objects remains.
        PlayerPrefs.SetInt("level", 2);
        PlayerPrefs.SetFloat("1t", 12.5f);
        PlayerPrefs.SetInt("1d", 3);
        PlayerPrefs.SetInt("1s", 1);
        Start("menu");
        Assert.Equal("12.5", Text("levels/1/tt_timer"));
        Assert.Equal("3", Text("levels/1/tt_death"));
        Assert.Equal("1", Text("levels/1/tt_level"));
        Assert.Null(Find("levels/1/lock"));
        Assert.Null(Find("levels/1/star1"));
        Assert.Null(Find("levels/1/star2"));
        Assert.NotNull(Find("levels/1/star3"));

        // Level 3 is above the stored level, so it keeps its lock. Tapping it, even after the play
        // slide has finished, gives no output and leaves the menu loaded.
        Assert.NotNull(Find("levels/3/lock"));
        Assert.Equal("Button", Find("levels/3").tag);
        Assert.Empty(Do("tap play", "wait 0.3", "tap levels/3", "wait 0.2"));
        Assert.Equal("menu", Application.loadedLevelName);

        Assert.Contains("scene 2", Do("tap levels/2"));
        Assert.Equal(12, At("Metrica").position.y);
    }

    [Fact]
    public void Shop_slides_in_buys_with_enough_gems_selects_owned_skins_free_highlights_the_selected_and_goes_back()
    {
        // The shop grows while it slides in: after 0.02 s its x scale is 0.85 to 0.9. By 0.52 s it
        // is at full scale and the menu is at -100.
        Start("menu", "tap shop", "wait 0.02");
        Assert.InRange(At("shop").localScale.x, 0.85f, 0.9f);
        Do("wait 0.5");
        Assert.Equal(-100, At("menu").position.x);
        Assert.Equal(1, At("shop").localScale.x);
        Assert.Equal("10", Text("skins/2/t_price"));
        // With 10 gems, a tap on skin 3 buys nothing.
        Do("tap skins/3", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(0, PlayerPrefs.GetInt("s3"));

        // Skin 2 costs 10, so buying it spends every gem and stores both ownership (s2) and the
        // selection (skin). Its price label is then removed and it turns green, while skin 0, now
        // unselected, turns white.
        Do("tap skins/2", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(1, PlayerPrefs.GetInt("s2"));
        Assert.Equal(2, PlayerPrefs.GetInt("skin"));
        Assert.Equal("0", Text("tt_gems"));
        Assert.Null(Find("skins/2/t_price"));
        Assert.Equal(new Color(0, 1, 0), Colour("skins/2"));
        Assert.Equal(Color.white, Colour("skins/0"));

        // Selecting a skin that is already owned changes the selection and costs nothing.
        Do("tap skins/0", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("skin"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
        Do("tap skins/back");
        Assert.Equal(0, At("menu").position.x);
    }

    [Fact]
    public void Hardcore_costs_a_gem_and_death_there_returns_to_the_menu()
    {
        // Entering hardcore spends one gem. After dying on a spike and waiting 2 s, the game is
        // back in the menu, which must hold exactly one Metrica object, the hardcored flag and the
        // lowered gem count.
        Start("menu");
        Assert.Contains("scene hardcore", Do("tap hardcore"));
        Assert.Equal(9, PlayerPrefs.GetInt("Gem"));
        Assert.Equal(2, At("Metrica").position.y);
        Assert.Contains("scene menu", Do("touch spike", "wait 2"));
        Assert.Single(Host.Objects, o => o.name == "Metrica");
        Assert.Equal(1, PlayerPrefs.GetInt("hardcored"));
        Assert.Equal("9", Text("tt_gems"));
    }

    [Fact]
    public void Hardcore_keeps_the_best_time()
    {
        // Touching finish after about 1 s stores the run time within 0.05 s. The menu shows that
        // same float, formatted by string concatenation.
        Start("hardcore", "wait 1", "touch finish", "wait 2.5");
        Assert.InRange(PlayerPrefs.GetFloat("hardcoret"), 1f, 1.05f);
        Assert.Contains("scene menu", Do("tap b_menu", "wait 1"));
        Assert.Equal(PlayerPrefs.GetFloat("hardcoret") + "", Text("tt_hardtime"));
    }

    [Fact]
    public void Hardcore_without_gems_does_nothing()
    {
        // A stored level skips the first-run grant, so Gem reads 0. The hardcore tap then neither
        // loads the scene nor changes the count.
        PlayerPrefs.SetInt("level", 1);
        Start("menu", "tap hardcore", "wait 0.1");
        Assert.Equal("menu", Application.loadedLevelName);
        Assert.Equal(0, PlayerPrefs.GetInt("Gem"));
    }

    [Theory]
    [InlineData(SystemLanguage.Russian, "Играть", "Rus", "Eng")]
    [InlineData(SystemLanguage.German, "Play", "Eng", "Rus")]
    public void Labels_and_help_follow_the_system_language(SystemLanguage language, string label, string kept, string gone)
    {
        // Russian gives the Russian label and keeps the Rus help object. German gives the English
        // label and keeps Eng instead.
        Application.systemLanguage = language;
        Start("menu");
        Assert.Equal(label, Text("t_play"));
        Start("help");
        Assert.NotNull(Find(kept));
        Assert.Null(Find(gone));
    }

    [Fact]
    public void Help_goes_to_the_menu_on_a_tap_after_one_second()
    {
        // A tap at 0.5 s is ignored. A tap once a full second has passed loads the menu.
        Start("help", "tap Eng", "wait 0.5", "tap Eng");
        Assert.Equal("help", Application.loadedLevelName);
        Assert.Contains("scene menu", Do("wait 0.5", "tap Eng"));
    }

    [Fact]
    public void Music_is_kept_across_scenes_and_plays_clip_after_clip()
    {
        // volume_off set to 1 mutes through AudioListener.volume, but the music source keeps
        // playing.
        PlayerPrefs.SetInt("volume_off", 1);
        Start("menu");
        var music = Find("music").GetComponent<AudioSource>();
        Assert.Equal(0, AudioListener.volume);
        Assert.True(music.isPlaying);
        // The same music object survives a scene load, and after 1.1 s it has moved on to a
        // different clip.
        Do("load 1");
        Assert.Same(music.gameObject, Find("music"));
        var first = music.clip;
        Do("wait 1.1");
        Assert.True(music.isPlaying);
        Assert.NotEqual(first, music.clip);

        // Setting current_track back to the first clip makes the next change play that clip again.
        music.GetComponent<music_plays>().current_track = first;
        Do("wait 1.1");
        Assert.Same(first, music.clip);
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void Menu_effects_scroll_grow_and_pulse()
    {
        Start("menu");
        // After the start step the logo is at 0.01 + 1/60 scale. By 1.5 s it is at 1 and its
        // ScaleWidth component has been removed.
        Assert.Equal(0.01f + 1 / 60f, At("logo").localScale.x, 3);
        Do("wait 1.5");
        Assert.Equal(1, At("logo").localScale.x);
        Assert.Null(Find("logo").GetComponent<ScaleWidth>());
        // The play button and gem icon are caught mid-pulse, away from 1. The background has
        // scrolled to x 50–55 at 11.5 s.
        Assert.InRange(At("play").localScale.x, 0.94f, 1.06f);
        Assert.NotEqual(1, At("play").localScale.x);
        Assert.NotEqual(1, At("gem_icon").localScale.x);
        Do("wait 10");
        Assert.InRange(At("bg").position.x, 50f, 55f);
    }
}
