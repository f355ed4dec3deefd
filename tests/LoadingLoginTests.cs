/*
 * Checks the Loading scene and the login against the server that Game starts. It covers the key
 * count and item list saved from the server, the move to Base and recovery after a failed
 * connection. It also covers the one-time register, the score fetch for an existing ID and the
 * retry after a register reply that is not a number. Game.Reset points GAME_HOST at a server, and
 * the web classes send every request there.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingLoginTests
{
    [Fact]
    public void Loading_saves_the_new_list_and_opens_Base()
    {
        Game.Reset();
        Game.Do("load Loading", "wait 1");
        Assert.Equal(4, PlayerPrefs.GetInt("Key0"));
        Assert.Equal("Loading", Game.Scene);
        // One second in, the background's texture offset has already scrolled past 0.5.
        Assert.True(Game.Find<Image>("Background").material.mainTextureOffset.x > 0.5f);
        Game.Do("wait 2");
        Assert.Equal("Base", Game.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Files"));
        Assert.Contains("1/剩饭/1/", WWW.UnEscapeURL(PlayerPrefs.GetString("BaseList")));
    }

    [Fact]
    public void Loading_retries_every_3_seconds_after_a_network_failure()
    {
        // Port 1 on this machine makes the first request fail. The host is restored only after the
        // tip appears, so reaching Base within five more seconds shows that a later attempt
        // succeeded.
        Game.Reset("127.0.0.1:1");
        Game.Do("load Loading", "wait 1");
        Assert.StartsWith(">>网络障碍", Game.Text("Tip"));
        Environment.SetEnvironmentVariable("GAME_HOST", Game.Host);
        Game.Do("wait 5");
        Assert.Equal("Base", Game.Scene);
    }

    [Fact]
    public void Login_registers_once_then_fetches_the_scores()
    {
        Game.Reset();
        PlayerPrefs.SetInt("passBest", 7);
        Game.Do("load Base", "wait 0.5");
        int id = PlayerPrefs.GetInt("ID");
        // The server adds one line per registered device to the Devices file, so a fresh ID equals
        // the line count. Registering also resets passBest from 7 to 0.
        Assert.Equal(File.ReadAllLines(Game.Devices).Length, id);
        Assert.Equal(0, PlayerPrefs.GetInt("passBest"));

        var devices = File.ReadAllLines(Game.Devices);
        // Each device line holds the three scores as #-separated fields. Replacing 0#0#0 with
        // 12#340#95 must come back on the next login as passBest 12, AllTag 340 and onceBest 95,
        // with the ID unchanged.
        devices[id - 1] = devices[id - 1].Replace("0#0#0", "12#340#95");
        File.WriteAllLines(Game.Devices, devices);
        Game.Do("load Base", "wait 0.5");
        Assert.Equal(id, PlayerPrefs.GetInt("ID"));
        Assert.Equal((12, 340, 95), (PlayerPrefs.GetInt("passBest"), PlayerPrefs.GetInt("AllTag"), PlayerPrefs.GetInt("onceBest")));

        var log = Game.Reset();
        // An ID with no matching device line makes the login log a parse error.
        PlayerPrefs.SetInt("ID", 100000);
        Game.Do("load Base", "wait 0.5");
        Assert.Contains("解析错误", log.ToString());
    }

    [Fact]
    public async Task Login_retries_a_non_integer_register_reply()
    {
        var bad = WebApplication.Create();
        bad.Urls.Add("http://127.0.0.1:0");
        // Answers every POST with a word instead of an ID, so the register reply can't be parsed
        // and ID stays 0 until the real server is back.
        bad.MapPost("{*path}", () => "busy");
        bad.Start();
        var log = Game.Reset(new Uri(bad.Urls.First()).Authority);
        Game.Do("load Base", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("ID"));
        Assert.Contains("ID数据解析失败", log.ToString());
        Environment.SetEnvironmentVariable("GAME_HOST", Game.Host);
        Game.Do("wait 5");
        Assert.True(PlayerPrefs.GetInt("ID") > 0);
        await bad.StopAsync();
    }
}
