/*
 * Lays tiles out with Arrange, swipes, and reads the cells back in rows of four. It checks sliding
 * and merging, ignored drags, the no-move popup, merge scoring with the round end at 16384, and
 * the background and animals that move after a merge.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardTests : Play
{
    [Fact]
    public void ASwipeSlidesAndMergesOncePerMoveAndAddsATile()
    {
        Welcome();
        // Index i lands at row i / 4, column i % 4, so row 0 is 2,2,2,2 and row 1 is 2,2,4,0.
        Arrange(2, 2, 2, 2,
                2, 2, 4, 0);
        // Each tile merges only once per move, so row 0 becomes 4,4 rather than 8, and row 1's
        // 2,2,4 becomes 4,4; those four tiles plus one new 2 make five.
        Run("swipe -100 0");
        int[] cells = Cells();
        Assert.Equal(new[] { 4, 4 }, cells.Take(2));
        Assert.Equal(new[] { 4, 4 }, cells.Skip(4).Take(2));
        Assert.Equal(5, GM.BlockNum.Count);
        Assert.Equal(1, cells.Count(c => c == 2));
        Assert.Equal("cat2", TileAt(0, 0).body1.spriteName);
        Assert.Equal("4", TileAt(0, 0).numberText.text);
        Assert.Contains("sound: move", Output);
    }

    [Fact]
    public void AMoveThatChangesNothingAndShortOrDiagonalDragsDoNothing()
    {
        Welcome();
        Arrange(2);
        // A lone 2 in the top-left cell cannot move in either direction tried, a 10-pixel drag is
        // too short and the 60 by 60 drags are diagonal, so nothing moves; the 11-pixel drag after
        // this one is enough.
        Run("swipe -100 0", "swipe 0 100", "swipe 10 0", "swipe 60 60", "swipe -60 -60");
        Assert.Equal(new[] { 2 }, Cells().Where(c => c != 0));
        Assert.DoesNotContain("sound: move", Output);
        Run("swipe 11 0");
        Assert.Equal(2, Cells()[3]);
        Assert.Equal(2, GM.BlockNum.Count);
    }

    [Fact]
    public void AFullBoardWithoutMovesOpensTheNoMovePopupAndTheBoardStaysPausedAfterItemUse()
    {
        Welcome();
        // Only the top-left cell is empty, so sliding row 0 left and filling its end with a new 2
        // leaves no equal neighbours, and the no-move popup opens in menu state 5.
        Arrange(0, 4, 8, 16,
                16, 4, 8, 4,
                4, 8, 16, 8,
                8, 16, 4, 16);
        Run("swipe -100 0");
        Assert.Equal(new[] { 4, 8, 16, 2 }, Cells().Take(4));
        Assert.True(Shown("_NoMorePop"));
        Assert.Equal(5, GM.menuChk);

        Run("click ItemUse");
        Assert.False(Shown("_NoMorePop"));
        int[] before = Cells();
        Run("swipe 0 -100");
        Assert.Equal(before, Cells());

        Arrange(0, 4, 8, 16,
                16, 4, 8, 4,
                4, 8, 16, 8,
                8, 16, 4, 16);
        // Clearing the pause by hand lets the same dead end be reached again, this time finished
        // with GameOverDone.
        NumberBlockManegement.isPause = false;
        Run("swipe -100 0", "click GameOverDone");
        Assert.True(Shown("OverUI"));
        Assert.Equal(3, GM.menuChk);
    }

    [Fact]
    public void MergesScoreTheRoundTheScrollAndTheStageTotalAndA16384EndsTheRoundOnce()
    {
        Welcome();
        Arrange(8, 8);
        Run("swipe -100 0");
        Assert.Equal(16, GM.curScore);
        Assert.Equal(16, GM.totalScore_s1);
        Assert.InRange(BgMove.meter, 15, 16);
        Assert.Equal("16 m", Get<UILabel>("curScoreText").text);

        Arrange(8192, 8192);
        Run("swipe -100 0");
        Assert.True(Shown("OverUI"));
        // The round score is 16 + 16384 = 16400, which also becomes the best score.
        Assert.Equal("16400 m", Get<UILabel>("gameOverPopScore").text);
        Assert.Equal(16400, GM.bestScore);

        GameObject.Find("OverUI").SetActive(false);
        Arrange(8192, 8192);
        Run("swipe -100 0");
        Assert.False(Shown("OverUI"));
    }

    [Fact]
    public void TheBackgroundScrollsAndWrapsWhileDistanceIsPendingAndAnimalsWalkToTheirSlots()
    {
        Welcome();
        Arrange(2, 2);
        Run("swipe -100 0", "wait 1");
        Transform fast = GameObject.Find("Stage1_Fast").transform;
        Assert.InRange(fast.localPosition.x, -200, -100);
        Run("wait 2");
        Assert.InRange(fast.localPosition.x, 0, 200);

        // The merge that made a 4 leaves animals 1 and 2; the new one walks in from the right
        // while animal 1 stops at its slot.
        AnimalMgr[] animals = Object.FindObjectsOfType(typeof(AnimalMgr)).Cast<AnimalMgr>().OrderBy(a => a.animalNum).ToArray();
        Assert.Equal(new[] { 1, 2 }, animals.Select(a => a.animalNum));
        Assert.Equal("cat2_w_1", animals[1].body1.spriteName);
        Assert.True(animals[1].newAnimalStartChk);
        Assert.InRange(animals[1].transform.localPosition.x, 250, 320);
        Run("wait 6");
        Assert.False(animals[0].newAnimalStartChk);
        Assert.InRange(animals[0].transform.localPosition.x, -40, -30);
        Assert.InRange(animals[0].transform.localPosition.y, -60, -51);
        Assert.Equal("stop", animals[0].GetComponent<Animator>().trigger);

        Arrange(2, 2);
        Run("swipe -100 0");
        Assert.Equal("walk", animals[0].GetComponent<Animator>().trigger);
    }
}
