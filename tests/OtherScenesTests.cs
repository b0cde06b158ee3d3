/*
 * Checks the survival, intro and rank scenes: chunk placement and replacement, the chasing fire
 * and its flying saws, the fire's speed cap, best survival times, the intro fade and stop, and
 * ranking texts. Chunks() collects every object that has an EmptyGeneration component, sorted by
 * x, so whole rows of chunk positions can be compared as ordered lists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OtherScenesTests : Session
{
    /// <summary>
    /// Sorting by x makes the array order follow the chunks' positions rather than the order the
    /// objects were created in.
    /// </summary>
    static GameObject[] Chunks()
    {
        return Host.Objects.Where(o => o.GetComponent<EmptyGeneration>()).OrderBy(o => o.transform.position.x).ToArray();
    }

    [Fact]
    public void Survival_places_chunks_replaces_passed_ones_and_the_fire_follows_with_saws()
    {
        Start("survival");
        var chunks = Chunks();
        // Five chunks start 14 units apart, from x 14. Each child offset stays inside its range,
        // type 0 chunks keep spike2 at local x 0, and at least one type 1 chunk has a moved spike.
        Assert.Equal(new float[] { 14, 28, 42, 56, 70 }, chunks.Select(c => c.transform.position.x));
        foreach (var chunk in chunks)
        {
            var x = chunk.transform.Cast<Transform>().ToDictionary(t => t.name, t => t.localPosition.x);
            Assert.InRange(x["links1"], 0, 10);
            Assert.InRange(x["links2"], 1, 8);
            Assert.InRange(x["links3"], -1, 9);
            Assert.InRange(x["plesen3"], 0, 10);
            if (chunk.GetComponent<EmptyGeneration>().type == 0) Assert.Equal(0, x["spike2"]);
        }
        Assert.Contains(chunks, c => c.GetComponent<EmptyGeneration>().type == 1 && c.transform.Cast<Transform>().Any(t => t.name.StartsWith("spike") && t.localPosition.x != 0));

        // Steering right for 8.5 s passes the chunk at 14, which is replaced by one at 84, so
        // there are still five. The fire trails the face by 19–20 units.
        Do("steer 1", "wait 8.5");
        Assert.Equal(new float[] { 28, 42, 56, 70, 84 }, Chunks().Select(c => c.transform.position.x));
        Assert.InRange(At("fire").position.x, At("face").position.x - 20, At("face").position.x - 19);
        var saws = Host.Objects.Where(o => o.name == "saw_fly(Clone)").ToArray();
        Assert.NotEmpty(saws);
        var sawX = saws[0].transform.position.x;
        // The saw moves 8 units in 0.5 s, compared after rounding to whole units.
        Do("steer 0", "wait 0.5");
        Assert.Equal(sawX + 8, saws[0].transform.position.x, 0);
    }

    [Fact]
    public void The_fire_speeds_up_to_ten()
    {
        // In its second second the fire covers about 6.15 units. After 50 more seconds it covers
        // 10 per second.
        Start("survival", "wait 1");
        var start = At("fire").position.x;
        Do("wait 1");
        Assert.Equal(6.15f, At("fire").position.x - start, 1);
        Do("wait 50");
        start = At("fire").position.x;
        Do("wait 1");
        Assert.Equal(10, At("fire").position.x - start, 2);
    }

    [Theory]
    [InlineData(0.5f, 2.28f)]
    [InlineData(60f, 60f)]
    public void A_survival_death_keeps_the_longest_time(float stored, float kept)
    {
        // A stored 0.5 s is replaced by the run's recorded 2.28 s, while a stored 60 s is kept.
        // Either way survivald is set and survival reloads.
        PlayerPrefs.SetFloat("survivalt", stored);
        Start("survival", "wait 1", "touch fire");
        Assert.Contains("scene survival", Do("wait 1.5"));
        Assert.Equal(kept, PlayerPrefs.GetFloat("survivalt"), 2);
        Assert.Equal(1, PlayerPrefs.GetInt("survivald"));
    }

    [Fact]
    public void The_intro_fades_bpixel_in_and_out_and_stops_moving()
    {
        // bpixel's alpha is near 0 at 15.5 s, about 1 at 35.5 s and falling at 42.5 s. By 54.1 s
        // MovementDown is removed and the intro stays at y ≈ 27.
        Start("intro", "wait 15.5");
        var alpha = Colour("bpixel").a;
        Assert.InRange(alpha, 0.01f, 0.05f);
        Do("wait 20");
        Assert.Equal(1, Colour("bpixel").a, 1);
        Do("wait 7");
        Assert.InRange(Colour("bpixel").a, 0.9f, 0.99f);
        Do("wait 11.6");
        float y = At("intro").position.y;
        Assert.Null(Find("intro").GetComponent<MovementDown>());
        Do("wait 1");
        Assert.Equal(y, At("intro").position.y);
        Assert.Equal(54.1f / 2, y, 0);
    }

    [Fact]
    public void Ranking_rows_show_names_and_scores_and_the_player_a_place_and_time()
    {
        // With no rank_pos stored, the place falls within a range and the stored timer is shown in
        // seconds. A rank_pos of 5000 gives 5002–5016.
        PlayerPrefs.SetInt("timer", 10);
        Start("rank");
        Assert.Equal("2.", Text("2"));
        Assert.Equal("Blob", Text("2/name"));
        Assert.Equal("388", Text("2/score"));
        Assert.InRange(int.Parse(Text("your_place")), 7932 - 970, 8722 - 970);
        Assert.Equal("10 sec", Text("your_time"));

        PlayerPrefs.SetInt("rank_pos", 5000);
        Start("rank");
        Assert.InRange(int.Parse(Text("your_place")), 5002, 5016);
    }
}
