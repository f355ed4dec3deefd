/*
 * Plays a round in the Shanghai scene through Game.Round and checks scoring, the wrong-bin
 * explanation, spawning, the timer controls and the touch-driven start. Item finds the current
 * item, and Bin turns its tag into the name of the bin to tap.
 */
using UnityEngine;
using Xunit;

public class RoundTests
{
    static Move Item() => Game.Find<Move>("Item");
    /// <summary>
    /// Tags 1 to 4 map to BA to BD; for example, tag 3 gives 'B' followed by 'A' + 2, which is BC.
    /// </summary>
    static string Bin(int tag) => "B" + (char)('A' + tag - 1);

    [Fact]
    public void A_round_scores_a_right_bin_explains_a_wrong_one_and_ends_in_chengji()
    {
        Game.Reset();
        Game.Round();
        Assert.Equal("Shanghai", Game.Scene);
        // The first item is in place 6.5 seconds after Start.
        Game.Do("wait 6.5");
        var first = Item();
        Game.Do("tap " + Bin(first.Tag), "wait 1");
        // One right answer shows the score as 00210 and the count as 01.
        Assert.Equal(("00210", "01", first.Name), (Game.Text("Score"), Game.Text("Number"), Game.Text("ItemName")));
        Game.Do("wait 1");
        var second = Item();
        Assert.NotEqual(first.Name, second.Name);
        // second.Tag % 4 + 1 always picks a different bin in 1 to 4: tag 4 gives 1 and tag 2 gives
        // 3.
        Game.Do("tap " + Bin(second.Tag % 4 + 1), "wait 1");
        Assert.Equal("00210", Game.Text("Score"));
        Assert.NotNull(GameObject.Find("Error" + second.Tag));
        Assert.Equal("Loopshansuo", Game.Find<Animator>("Knowledge").state);
        Assert.EndsWith("，属于" + new[] { "湿垃圾", "有害垃圾", "可回收物", "干垃圾" }[second.Tag - 1], Game.Text("Explain"));
        Game.Do("wait 2");
        Assert.NotNull(Item());
        Assert.Null(GameObject.Find("Error" + second.Tag));

        // By now 117.5 seconds have passed since Start. The bell is playing but the scene has not
        // yet changed.
        Game.Do("wait 106");
        Assert.True(Game.Find<Over_animation>("Bell").isplay);
        Assert.Equal("Shanghai", Game.Scene);
        Game.Do("wait 10");
        Assert.Equal("chengji", Game.Scene);
        // The result is saved as pass 1, and NowTag holds the 210 points scored.
        Assert.Equal((1, 210), (PlayerPrefs.GetInt("pass"), PlayerPrefs.GetInt("NowTag")));
    }

    [Fact]
    public void The_item_rests_on_its_spawn_point_and_goes_once_it_loses_it()
    {
        Game.Reset();
        Game.Round();
        var spawn = Game.Find<Play_Base>("Spawn").transform;
        // Moving the spawn point away from the origin shows that the item follows the spawn's
        // world position.
        spawn.localPosition = new Vector3(1, 0, 0);
        Game.Do("wait 7.5");
        Assert.True(Vector3.Distance(spawn.position, Item().transform.position) < 0.01f);
        // Detaching the item from its parent is enough for it to be removed within 0.1 seconds.
        Item().transform.parent = null;
        Game.Do("wait 0.1");
        Assert.Null(GameObject.Find("Item"));
    }

    [Fact]
    public void Pause_stops_the_timer_reset_reloads_and_quit_closes_the_banner()
    {
        var log = Game.Reset();
        Game.Round();
        Game.Do("wait 10", "click Pause");
        var paused = Game.Text("Time");
        Game.Do("wait 20");
        // While paused, the shown time stays the same over 20 seconds.
        Assert.Equal(paused, Game.Text("Time"));
        Game.Do("click Resume", "wait 2");
        Assert.NotEqual(paused, Game.Text("Time"));
        Game.Do("click Reset", "wait 0.1");
        Assert.Equal(("Shanghai", "02:00"), (Game.Scene, Game.Text("Time")));
        Game.Do("click Quit");
        Assert.Equal("Base", Game.Scene);
        Assert.Contains("Ad: banner closed", log.ToString());
    }

    [Fact]
    public void The_hand_presses_the_button_it_touches()
    {
        Game.Reset();
        // Touching Go hides First and starts play, with AS01's sound running.
        Game.Do("load Shanghai", "wait 0.1", "touch Go");
        Assert.Null(GameObject.Find("First"));
        Assert.True(Game.Find<GameManage>("Main").isplay);
        Assert.True(Game.Find<GameManage>("Main").AS01.isPlaying);
    }
}
