// Game-server stand-in (not the real server): answers on GAME_HOST (default 127.0.0.1:5080) the paths the game
// posts to. The request's Host header tells the game's server from the licence host, which always refuses.
// Registered devices are kept in devices.txt, one "ID<TAB>PhoneNumber<TAB>DeviceName<TAB>passBest#AllTag#onceBest" a line.
using System;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

GameServer.Start("http://" + (Environment.GetEnvironmentVariable("GAME_HOST") ?? "127.0.0.1:5080"), "devices.txt").WaitForShutdown();

public static class GameServer
{
    public static WebApplication Start(string url, string devices)
    {
        var app = WebApplication.Create();
        app.Urls.Add(url);
        // items.txt: the list's version, then one item a line as n/name/tag/explanation.
        var items = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "items.txt"));
        string[][] Devices() => File.Exists(devices) ? File.ReadAllLines(devices).Select(l => l.Split('\t')).ToArray() : new string[0][];

        var game = app.MapGroup("/Projects/Class/lajifenlei").RequireHost("server.example");
        game.MapPost("/Info/GetA.php", () => items[0]);
        game.MapPost("/Info/Get0.php", () => WebUtility.UrlEncode(string.Join("#", items.Skip(1))));
        game.MapPost("/Login01.php", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (app)
            {
                var id = Devices().Length + 1;
                File.AppendAllText(devices, $"{id}\t{form["PhoneNumber"]}\t{form["DeviceName"]}\t0#0#0\n");
                return id.ToString();
            }
        });
        game.MapPost("/GetAll.php", async (HttpRequest request) =>
        {
            var id = (await request.ReadFormAsync())["ID"].ToString();
            return Devices().FirstOrDefault(d => d[0] == id)?[3] ?? "";
        });
        app.MapPost("/Projects/Class/lajifenlei/Login01.php", () => "Over").RequireHost("backup.license-server.example");
        app.Start();
        return app;
    }
}
