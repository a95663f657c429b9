// The start: builds the scenes Init, Game and Example in code, as Unity's scene files would (they are
// not written; this stands in for them), and runs the engine stand-in's console loop.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static void Main(string[] args)
    {
        Register();
        Engine.Run(args.Length > 0 ? args[0] : "Init", Console.In);
    }

    public static void Register()
    {
        Application.productName = "Runner";
        Engine.scenes["Init"] = () =>
        {
            Add<InitScript>("Init");
            Add<UmengManager>("UmengManager");
        };
        Engine.scenes["Example"] = () => Add<Example>("Example");
        Engine.scenes["Game"] = BuildGame;
    }

    static AudioClip clickClip;

    static void BuildGame()
    {
        // Templates that are cloned sit under an inactive root, as prefabs do.
        Transform prefabs = Node("Prefabs", null);
        prefabs.gameObject.SetActive(false);

        var audio = Add<AudionManger>("Audio");
        audio.audioClips = new[] { "Playtime", "building_part_collected", "bgm_ingame_event", "result_global_ranking", "click" }
            .Select(clipName => new AudioClip { name = clipName }).ToArray();
        clickClip = audio.audioClips[4];

        var player = Add<Run_Player>("Player");
        player.gameObject.AddComponent<Collider>();
        Transform model = Node("PlayerModel", prefabs);
        Add<Animator>("Body", model);
        player.playerUIModel = model.gameObject;
        Add<Run_GameManger>("GameManager").player = player;
        Add<Run_Camera>("Camera");

        // One object a prop type; the Gold coin is no power-up, so it is not in the list.
        var track = Add<Run_GameObjectManger>("Track");
        foreach (Run_PropsType type in Enum.GetValues<Run_PropsType>())
        {
            var props = Add<Run_Props>(type == Run_PropsType.Null ? "Obstacle" : type.ToString(), track.transform);
            props.gameObject.AddComponent<Collider>();
            props.propsType = type;
            props.propsName = type.ToString();
            props.propsIcon = Art(type.ToString());
            if (type != Run_PropsType.Gold)
                track.props.Add(props);
        }

        Transform canvas = Add<UI_GameUIManger>("UI").transform;

        var start = Add<UI_StartUI>("StartUI", canvas);
        start.startButton = Button("Start", start.transform);
        start.boostsButton = Button("Boosts", start.transform);
        start.topRunButton = Button("TopRun", start.transform);
        start.settingButton = Button("Setting", start.transform);

        var boosts = Add<UI_BoostsUI>("BoostsUI", canvas);
        boosts.gameObjectManger = track;
        boosts.goldText = Add<Text>("Gold", boosts.transform);
        boosts.boostsUIItemUIRoot = Node("Rows", boosts.transform);
        boosts.closeButton = Button("CloseBoosts", boosts.transform);
        var row = Add<UI_BoostsUI_ItemUI>("Row", prefabs);
        row.propIcon = Add<Image>("Icon", row.transform);
        row.propName = Add<Text>("Name", row.transform);
        row.propLevel = Enumerable.Range(0, Run_Props.maxLevel).Select(i => Add<Image>("Pip", row.transform)).ToArray();
        row.priceText = Add<Text>("Price", row.transform);
        row.buyButton = Button("Buy", row.transform);
        boosts.boostsUIItemUI = row;

        var topRun = Add<UI_TopRunUI>("TopRunUI", canvas);
        topRun.rankPlayerUIs = Ranking(topRun.transform, 5);
        topRun.closeButton = Button("CloseTopRun", topRun.transform);

        var setting = Add<UI_SettingUI>("SettingUI", canvas);
        setting.soundButton = Button("Sound", setting.transform);
        Add<Text>("Label", setting.soundButton.transform);
        setting.musicButton = Button("Music", setting.transform);
        Add<Text>("Label", setting.musicButton.transform);
        setting.closeButton = Button("CloseSetting", setting.transform);

        var game = Add<UI_GameUI>("GameUI", canvas);
        game.homeButton = Button("Pause", game.transform);
        game.scoreText = Add<Text>("Score", game.transform);
        game.goldText = Add<Text>("Gold", game.transform);
        game.topRunUI = Node("TopRunGap", game.transform).gameObject;
        game.topRunText = Add<Text>("Gap", game.topRunUI.transform);
        game.propsTimeUIRoot = Node("Timers", game.transform);
        var timer = Add<UI_GameUI_PropsTimeUI>("Timer", game.propsTimeUIRoot);
        timer.propsIconImage = Add<Image>("Icon", timer.transform);
        timer.timeSlider = Add<Slider>("Time", timer.transform);
        foreach (var icon in typeof(UI_GameUI_PropsTimeUI.PropsIcon).GetFields())
            icon.SetValue(timer.propsIcon, Art(icon.Name));
        game.assetPropsTimeUI = timer;

        var paused = Add<UI_PuasedUI>("PausedUI", canvas);
        paused.userUI = Node("Menu", paused.transform).gameObject;
        paused.resumeButton = Button("Resume", paused.userUI.transform);
        paused.homeButton = Button("PauseHome", paused.userUI.transform);
        paused.countdownUI = Node("Countdown", paused.transform).gameObject;
        paused.countdownText = Add<Text>("Count", paused.countdownUI.transform);

        var highScore = Add<UI_HighScoreUI>("HighScoreUI", canvas);
        highScore.scoreText = Add<Text>("Score", highScore.transform);
        highScore.playerRoot = Add<Animation>("PlayerRoot", highScore.transform).transform;
        highScore.closeButton = Button("CloseHighScore", highScore.transform);

        var gameOver = Add<UI_GameOverUI>("GameOverUI", canvas);
        gameOver.scoreText = Add<Text>("Score", gameOver.transform);
        gameOver.goldText = Add<Text>("Gold", gameOver.transform);
        gameOver.playerGoldText = Add<Text>("PlayerGold", gameOver.transform);
        gameOver.rankingPlayers = Ranking(gameOver.transform, 3);
        gameOver.playerRoot = Node("PlayerRoot", gameOver.transform);
        gameOver.homeButton = Button("Home", gameOver.transform);
        gameOver.playButton = Button("Play", gameOver.transform);
        gameOver.boostsButton = Button("GameOverBoosts", gameOver.transform);
    }

    static Transform Node(string name, Transform parent)
    {
        var gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject.transform;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Node(name, parent).gameObject.AddComponent<T>();
    }

    /// <summary>Blank placeholder art, named after what it shows.</summary>
    static Sprite Art(string name)
    {
        return new Sprite { name = name, rect = new Rect(0, 0, 64, 64) };
    }

    static GUI_Button Button(string name, Transform parent)
    {
        var button = Add<GUI_Button>(name, parent);
        button.gameObject.AddComponent<GUI_ButtonPlaySound>().audioClip = clickClip;
        return button;
    }

    static UI_RankingPlayerUI[] Ranking(Transform parent, int count)
    {
        return Enumerable.Range(1, count).Select(rank =>
        {
            var rankRow = Add<UI_RankingPlayerUI>("Rank" + rank, parent);
            rankRow.scoreText = Add<Text>("Score", rankRow.transform);
            return rankRow;
        }).ToArray();
    }
}
