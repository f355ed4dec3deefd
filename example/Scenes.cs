// The game's scenes, built in code with the objects, components and field values its scripts read, as the
// editor's scenes would hold them. Buttons call what the editor would wire to them.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name becomes a scene built by Round, and the spelling must match Round's comparisons,
    /// where only Shanghai, hangzhou and guangzhou get their own bin names.
    /// </summary>
    public static readonly string[] Cities = { "Shanghai", "beijing", "hangzhou", "jinan", "nanjing", "xian", "guangzhou", "shijiazhuang" };

    public static void Register()
    {
        // Builders run when their scene loads, so every object they create belongs to that scene
        // and is destroyed by the next load of a registered scene.
        Engine.Scenes["Gate"] = () => { Add<Lock>("Lock"); Add<WWWW>("Book"); };
        Engine.Scenes["Over"] = () => Label("Over", null, "Over");
        Engine.Scenes["Main"] = () => Add<Nextlevel02>("Next");
        Engine.Scenes["Loading"] = Loading;
        Engine.Scenes["Base"] = Base;
        Engine.Scenes["chengji"] = Results;
        // The foreach variable is fresh on each pass, so each lambda keeps its own city.
        foreach (var city in Cities) Engine.Scenes[city] = () => Round(city);
        // The item is built at registration, outside any scene; Resources.Add takes it out of the
        // live objects, so it survives loads and only its copies run.
        Resources.Add("Prafab/1", Item());
        // Each file in the Resources folder beside the program becomes a TextAsset named without
        // its extension; the folder must exist, and a later file with the same base name replaces
        // an earlier one.
        foreach (var file in Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources")))
            Resources.Add(Path.GetFileNameWithoutExtension(file), new TextAsset(File.ReadAllText(file)));
    }

    static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var g = new GameObject(name);
        // The parent is set before the local position, so x and y end up relative to the parent:
        // Spawn under Stage at (0, 2) sits at world (0, 2).
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Go(name, parent).AddComponent<T>();

    static Text Label(string name, Transform parent = null, string text = "")
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Every button also gets an Image; a null click adds no listener, so the caller can wire one
    /// that needs the button's own components.
    /// </summary>
    static Button Press(string name, UnityAction click, Transform parent = null)
    {
        var button = Add<Button>(name, parent);
        button.gameObject.AddComponent<Image>();
        if (click != null) button.onClick.AddListener(click);
        return button;
    }

    static void Ads() => Go("ADS").AddComponent<AudioSource>().gameObject.AddComponent<AdsManager>();

    static void Loading()
    {
        var loading = Add<LoadingLevel>("Loading");
        loading.IsStart = true;
        loading.ShowText = Label("Tip");
        loading.Sli = Label("Progress");
        loading.BaseImage = Add<Image>("Background");
        loading.BaseImage.material = new Material();
        loading.BB = Add<Rot>("Spinner").transform;
    }

    static void Base()
    {
        Ads();
        Add<Login01>("Login");
        var panel = Go("CityPanel");
        var list = Go("Cities", panel.transform);
        // Forty-six city buttons without listeners; while CityPanel is hidden, neither they nor
        // CityOK can be reached by Find, so the click command can't reach them either.
        for (int i = 0; i < 46; i++) Press("City" + i, null, list.transform);
        Press("CityOK", () => panel.SetActive(false), panel.transform);
        panel.SetActive(false);
        Press("CityOpen", () => panel.SetActive(true));
        Add<City>("City").Base = list.transform;
        Add<GetCity>("CityName").gameObject.AddComponent<Text>();
        var start = Press("Start", null);
        // The listener is added only after creation because it calls a SelectLevel that must first
        // be added to the same object.
        start.onClick.AddListener(start.gameObject.AddComponent<SelectLevel>().NextLevel);
        start.gameObject.AddComponent<LoopScale>().Scale = 1;

        var setting = Add<Setting>("Setting");
        setting.Audio = Press("Sound", setting.ChangAudio).image;
        setting.audioOpen = new Sprite { name = "audioOpen" };
        setting.audioStop = new Sprite { name = "audioStop" };
        setting.Sli01 = Add<Slider>("Volume");
        // The slider's value is dropped, and changAudioMax is called on each change.
        setting.Sli01.onValueChanged.AddListener(_ => setting.changAudioMax());

        var power = Add<ShowImage>("PowerPopup");
        Label("PowerImage", power.transform, "今日体力已补满");
        power.Showtime = Label("PowerTime");
        Press("Power", power.Show);
        var keys = Add<ShowKey>("Keys");
        keys.Child = Enumerable.Range(1, 4).Select(i => Label("Key" + i, keys.transform, "钥匙").transform).ToArray();
        Add<MoviePlay>("Movie").BaseUI = Go("MoviePanel").transform;
        Add<ScaleMesh>("Logo").Scale = 0.1f;
        Add<SendFiles>("SendFiles").listName = "list";
        Add<test>("KeyTest");
    }

    static void Results()
    {
        var back = Press("Back", null);
        var next = back.gameObject.AddComponent<NextLevel>();
        back.onClick.AddListener(() => next.Next("Base"));
    }

    // The thrown item: Play_Base instantiates it and Move flies it to the bin.
    static GameObject Item()
    {
        var move = Add<Move>("Item");
        move.gameObject.AddComponent<AudioSource>();
        // BaseMaterial lies outside the item's hierarchy, so every instantiated copy shares this
        // one Material, while Child0 is redirected to the copy's own Mesh.
        move.BaseMaterial = new Material();
        move.Child0 = Go("Mesh", move.transform).transform;
        move.Child0.gameObject.AddComponent<Renderer>();
        // The mesh starts inactive, so Find does not see it until a script activates it.
        move.Child0.gameObject.SetActive(false);
        return move.gameObject;
    }

    static (Text, Image) ScorePanel(GameObject panel)
    {
        panel.AddComponent<RectTransform>();
        // Child names come from the panel's name, such as Best0Icon and Best0Show; the label is
        // returned first, then the icon with its Animator.
        var icon = Add<Image>(panel.name + "Icon", panel.transform);
        icon.gameObject.AddComponent<Animator>();
        return (Label(panel.name + "Show", panel.transform), icon);
    }

    static void Round(string city)
    {
        Ads();
        var camera = Add<Camera>("Camera");
        // Rays from ScreenPointToRay start at the camera's z and run along +z, so objects at z 0
        // lie 10 ahead.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.gameObject.AddComponent<Gyro_RotCamera>().Cam = camera.transform;
        Add<input_Get>("GyroText").gameObject.AddComponent<Text>();

        var gm = Add<GameManage>("Main");
        // Each call adds another AudioSource, so the four sounds play on separate sources.
        AudioSource Sound() => gm.gameObject.AddComponent<AudioSource>();
        (gm.AS01, gm.AS02, gm.AS03, gm.OverAudio) = (Sound(), Sound(), Sound(), Sound());
        gm.AC01 = new[] { "wrong", "right1", "right2" }.Select(n => new AudioClip { name = n }).ToArray();
        gm.AC001 = new[] { new AudioClip { name = "bell" } };
        gm.ShowText = Label("Time");
        gm.ShowTag = Label("Score");
        gm.Number = Label("Number");
        var stars = Press("Stars", null);
        var shine = stars.gameObject.AddComponent<Animator>();
        stars.onClick.AddListener(() => shine.Play("xingxing"));
        gm.xingxing = stars.transform;
        gm.firstUI = Label("First", null, "把垃圾投进正确的垃圾桶").transform;
        var nameTag = Add<NameTag>("NameTag");
        nameTag.H = 100;
        nameTag.Tshow = Label("ItemTag", nameTag.transform);
        gm.Tag01 = nameTag.transform;
        var explain = Add<NameTag2>("ExplainPanel");
        explain.transform.localPosition = new Vector3(-800, 0);
        gm.cuowuTag = explain;
        gm.zhishidian = Press("Knowledge", explain.UPUP).gameObject.AddComponent<Animator>();
        Press("ExplainClose", explain.DownDown, explain.transform);
        gm.ling = Add<Over_animation>("Bell").transform;
        Press("Pause", () => gm.PlayTag(true));
        Press("Resume", () => { gm.PlayTag(false); gm.rePlay(); });
        Press("Reset", gm.reset);
        Press("Quit", gm.quit);
        var best = Add<Best_>("Best0");
        (best.BestShow, best.But01) = ScorePanel(best.gameObject);
        var add = Add<Best_1>("Add");
        (add.BestShow, add.But01) = ScorePanel(add.gameObject);

        var pb = Add<Play_Base>("Spawn", Go("Stage", null, 0, 2).transform);
        pb.gameObject.AddComponent<DataManager>().Levelname = city;
        (pb.GM, gm.PB) = (gm, pb);
        pb.Name = Label("ItemName");
        pb.zhishidianTag = Label("Explain", explain.transform);
        pb.fristGUI1 = Label("Guide1", null, "倒计时后开始").transform;
        pb.fristGUI2 = Label("Guide2", null, "点击垃圾桶投放").transform;
        pb.fristGUI2.gameObject.SetActive(false);
        // A ternary chain: Shanghai, hangzhou and guangzhou each get their own first bin name, and
        // every other city, jinan for example, gets the last one.
        pb.BaseCityA = city == "Shanghai" ? "湿垃圾" : city == "hangzhou" ? "易腐垃圾" : city == "guangzhou" ? "餐厨垃圾" : "厨余垃圾";
        (pb.BaseCityB, pb.BaseCityC) = ("有害垃圾", "可回收物");
        pb.BaseCityD = city == "Shanghai" ? "干垃圾" : "其他垃圾";
        var bins = new[] { pb.BaseCityA, pb.BaseCityB, pb.BaseCityC, pb.BaseCityD, "未拆分垃圾" };
        // Five labels, Error1 to Error5, each with an Animator; the first four read 应投入 followed
        // by the bin's name, and the fifth stays empty.
        gm.errorUI = bins.Select((bin, i) => Label("Error" + (i + 1), null, i < 4 ? "应投入" + bin : "").gameObject.AddComponent<Animator>().transform).ToArray();
        for (int i = 0; i < 4; i++)
        {
            // Bins BA to BD stand at x = -3, -1, 1 and 3, y = -2; their boxes are 1.5 wide and
            // leave 0.5 gaps, so a ray at x = 0 hits none of them.
            var bin = Go("B" + (char)('A' + i), null, 2 * i - 3, -2);
            // NameToLayer adds New as a layer the first time it is asked, so a mask built from the
            // same name selects the bins.
            bin.layer = LayerMask.NameToLayer("New");
            bin.AddComponent<Collider>().size = new Vector3(1.5f, 1.5f, 1.5f);
            bin.AddComponent<Animator>();
            Go("Target", bin.transform, 0, 0.5f);
            Go("Wave", bin.transform).AddComponent<Animation>();
        }
        var relay = gm.gameObject.AddComponent<PlayBase01>();
        (relay.PBase, relay.GM) = (pb, gm);
        var one = Add<One>("One");
        one.PB01 = pb;
        one.AS01 = one.gameObject.AddComponent<AudioSource>();
        (one.AC01, one.AC02) = (new AudioClip { name = "countdown" }, new AudioClip { name = "music" });

        // The tracked hand, out of reach until a touch, and the button it can press.
        var palm = Add<Collider>("R_Palm");
        // A trigger, so overlapping the plain collider on Go makes the engine send OnTriggerEnter
        // to GetTrig there.
        palm.isTrigger = true;
        palm.transform.position = new Vector3(0, -100);
        // Go hides the first hint; at y = 4 it is far from the palm's resting place at y = -100.
        var go = Press("Go", () => gm.firstUI.gameObject.SetActive(false));
        go.transform.position = new Vector3(0, 4);
        go.gameObject.AddComponent<Collider>();
        go.gameObject.AddComponent<GetTrig>();
    }
}
