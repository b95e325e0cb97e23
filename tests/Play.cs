using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the player: a fresh PlayerPrefs folder, the statics of a new process,
/// the scenes built by the player's own code, and commands run as the player runs them.
/// </summary>
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "board-test-" + Guid.NewGuid());
        Console.SetOut(output);
        Fresh();
        UnityEngine.Random.InitState(7);
        Scenes.Register();
    }

    /// <summary>A script that threw fails the test, though the engine went on as Unity does.</summary>
    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
        Assert.DoesNotContain("exception in ", Output);
    }

    /// <summary>The statics as a new process has them.</summary>
    protected static void Fresh()
    {
        GM.firstChk = false;
        GM.bestScore = GM.curScore = GM.totalScore_s1 = GM.totalScore_s2 = 0;
        GM.stageChkNum = 1;
        GM.AnimalChangeChk = GM.item_Cleaner = GM.item_Upgrade = GM.languageNum = GM.menuChk = 0;
        GM.noAdsChk = GM.soundOnChk = GM.numberOnChk = GM.renewalPopChk = GM.dogChangeChk = false;
        GM.BlockNum.Clear();
        DataManager.saveData = DataManager.loadData = false;
        BlockController.resultDubleRewardChk = false;
        GamePlayMgr.buyChk = GamePlayMgr.buySuccesChk = false;
        GoogleAds.noAdsChk = GoogleAds.InterstitialChk = GoogleAds.googleRewardVideoShow = false;
        GoogleMobileAds.Api.AdStandIn.noFill = false;
        UnityEngine.Purchasing.StoreController.paying = false;
    }

    protected string Output { get { return output.ToString(); } }

    protected static int Count(string text, string part)
    {
        return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    protected static void Start()
    {
        Engine.Start(0);
        Engine.Frame();
    }

    /// <summary>Starts the program and goes to the play screen; beforeTitle runs on the title screen.</summary>
    protected static void ToGame(Action beforeTitle = null)
    {
        Start();
        Run("wait 5");
        if (beforeTitle != null) beforeTitle();
        Run("click Title", "wait 2");
    }

    /// <summary>A first run, past the welcome popup.</summary>
    protected static void Welcome()
    {
        ToGame();
        Run("click RenewalPopClose");
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static NumberBlockManegement Board { get { return Get<NumberBlockManegement>("NumBlockManeger"); } }

    /// <summary>Arranges the board by rows, 0 for empty, through the board's own tile placement.</summary>
    protected static void Arrange(params int[] values)
    {
        foreach (GameObject tile in GM.BlockNum) UnityEngine.Object.DestroyImmediate(tile);
        GM.BlockNum.Clear();
        for (int i = 0; i < values.Length; i++)
        {
            if (values[i] == 0) continue;
            NumBlock block = Board.AddBlock(i / 4, i % 4);
            block.blockNumber = values[i];
            block.numberText.text = values[i].ToString();
        }
        Engine.Frame();
    }

    /// <summary>The board by rows, 0 for empty.</summary>
    protected static int[] Cells()
    {
        var cells = new int[16];
        foreach (NumBlock block in GM.BlockNum.Select(b => b.GetComponent<NumBlock>()))
        {
            Vector3 p = block.transform.localPosition;
            cells[Mathf.RoundToInt(1.5f - p.y / Board.cellSize) * 4 + Mathf.RoundToInt(p.x / Board.cellSize + 1.5f)] = block.blockNumber;
        }
        return cells;
    }

    protected static NumBlock TileAt(int row, int col)
    {
        return GM.BlockNum.Select(b => b.GetComponent<NumBlock>())
            .First(b => b.transform.localPosition == new Vector3((col - 1.5f) * Board.cellSize, (1.5f - row) * Board.cellSize, 0));
    }
}
