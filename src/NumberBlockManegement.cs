using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 4 x 4 board. It spawns the 2 tiles and slides and merges them on the swipe flags that
/// BlockController.DragEndPosition raises. Row 0 is the top row and column 0 the left column.
/// </summary>
public class NumberBlockManegement : MonoBehaviour
{
    public GameObject numBlock;
    public GameObject blockPool;
    public float cellSize = 120;

    public static bool isPause;
    public static bool isClear;

    public static Vector2 startPos;
    public static Vector2 movePos;

    public static bool upChk;
    public static bool downChk;
    public static bool leftChk;
    public static bool rightChk;

    const int size = 4;

    /// <summary>
    /// Statics outlive a scene load, so they are reset here, before GamePlayMgr.Start may pause
    /// the board for the welcome popup.
    /// </summary>
    void Awake()
    {
        isPause = false;
        isClear = false;
        upChk = false;
        downChk = false;
        leftChk = false;
        rightChk = false;
    }

    void Start()
    {
        int[,] values = ReadValues(ReadBoard());
        NewBlock(values);
        NewBlock(values);
    }

    /// <summary>
    /// While paused the swipe flags are dropped; while a tile slides or waits for its merge they
    /// wait, and then one move is applied per frame.
    /// </summary>
    void Update()
    {
        if (isPause)
        {
            upChk = false;
            downChk = false;
            leftChk = false;
            rightChk = false;
            return;
        }

        for (int i = 0; i < GM.BlockNum.Count; i++)
        {
            NumBlock block = GM.BlockNum[i].GetComponent<NumBlock>();
            if (block.IsMove || block.IsCombine)
            {
                return;
            }
        }

        if (upChk)
        {
            upChk = false;
            MoveBlocks(-1, 0);
        }
        else if (downChk)
        {
            downChk = false;
            MoveBlocks(1, 0);
        }
        else if (leftChk)
        {
            leftChk = false;
            MoveBlocks(0, -1);
        }
        else if (rightChk)
        {
            rightChk = false;
            MoveBlocks(0, 1);
        }
    }

    /// <summary>
    /// Slides every line toward the wall in the direction (dRow, dCol). Two equal tiles merge once
    /// per move: the one nearer the wall keeps going and the other one joins it, so 2 2 2 2 gives
    /// 4 4 and 2 2 4 gives 4 4.
    /// </summary>
    void MoveBlocks(int dRow, int dCol)
    {
        NumBlock[,] board = ReadBoard();
        int[,] values = new int[size, size];
        bool changed = false;

        for (int line = 0; line < size; line++)
        {
            NumBlock last = null;
            int lastRow = 0;
            int lastCol = 0;
            int next = 0;

            for (int step = 0; step < size; step++)
            {
                int row = Cell(dRow, line, step);
                int col = Cell(dCol, line, step);
                NumBlock block = board[row, col];
                if (block == null)
                {
                    continue;
                }

                if (last != null && last.BlockNumber == block.BlockNumber)
                {
                    // NumBlock doubles the survivor, scores it and removes the partner once both stop.
                    last.CombineBlock(block);
                    block.Move(CellPosition(lastRow, lastCol));
                    values[lastRow, lastCol] *= 2;
                    last = null;
                    changed = true;
                    continue;
                }

                int newRow = Cell(dRow, line, next);
                int newCol = Cell(dCol, line, next);
                next++;
                if (newRow != row || newCol != col)
                {
                    block.Move(CellPosition(newRow, newCol));
                    changed = true;
                }
                values[newRow, newCol] = block.BlockNumber;
                last = block;
                lastRow = newRow;
                lastCol = newCol;
            }
        }

        if (changed)
        {
            EftSoundMgr.moveSound = true;
            NewBlock(values);

            if (NoMoreMove(values))
            {
                BlockController.nomoreChk = true;
            }
        }
    }

    /// <summary>
    /// The row or column of the index-th cell from the wall along a line; d is the move's step on
    /// that axis, 0 when the line runs across it.
    /// </summary>
    int Cell(int d, int line, int index)
    {
        if (d == 0)
        {
            return line;
        }
        return d < 0 ? index : size - 1 - index;
    }

    Vector3 CellPosition(int row, int col)
    {
        return new Vector3((col - 1.5f) * cellSize, (1.5f - row) * cellSize, 0);
    }

    /// <summary>
    /// The tiles by cell, read from GM.BlockNum, so that tiles that an item removed are gone.
    /// </summary>
    NumBlock[,] ReadBoard()
    {
        NumBlock[,] board = new NumBlock[size, size];
        for (int i = 0; i < GM.BlockNum.Count; i++)
        {
            Vector3 pos = GM.BlockNum[i].transform.localPosition;
            int col = Mathf.RoundToInt(pos.x / cellSize + 1.5f);
            int row = Mathf.RoundToInt(1.5f - pos.y / cellSize);
            board[row, col] = GM.BlockNum[i].GetComponent<NumBlock>();
        }
        return board;
    }

    int[,] ReadValues(NumBlock[,] board)
    {
        int[,] values = new int[size, size];
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                values[row, col] = board[row, col] == null ? 0 : board[row, col].BlockNumber;
            }
        }
        return values;
    }

    /// <summary>
    /// A full board with no equal neighbours has no move left.
    /// </summary>
    bool NoMoreMove(int[,] values)
    {
        for (int row = 0; row < size; row++)
        {
            for (int col = 0; col < size; col++)
            {
                if (values[row, col] == 0)
                {
                    return false;
                }
                if (row + 1 < size && values[row, col] == values[row + 1, col])
                {
                    return false;
                }
                if (col + 1 < size && values[row, col] == values[row, col + 1])
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// A new 2 tile at a random empty cell.
    /// </summary>
    void NewBlock(int[,] values)
    {
        List<int> empty = new List<int>();
        for (int i = 0; i < size * size; i++)
        {
            if (values[i / size, i % size] == 0)
            {
                empty.Add(i);
            }
        }
        if (empty.Count == 0)
        {
            return;
        }

        int cell = empty[Random.Range(0, empty.Count)];
        values[cell / size, cell % size] = 2;
        AddBlock(cell / size, cell % size);
    }

    /// <summary>
    /// Places a 2 tile. It unlocks the first animal as NumBlock.Combine unlocks the others:
    /// Cat_DB[0] for the cats, Cat_DB[14] for the dogs.
    /// </summary>
    internal NumBlock AddBlock(int row, int col)
    {
        GameObject obj = NGUITools.AddChild(blockPool, numBlock);
        obj.SetActive(true);
        obj.transform.localPosition = CellPosition(row, col);

        NumBlock block = obj.GetComponent<NumBlock>();
        block.blockNumber = 2;
        block.numberText.text = "2";

        if (GM.AnimalChangeChk == 0)
        {
            block.body1.spriteName = "cat1";
            block.body2.spriteName = "cat1_1";

            if (GM.Cat_DB[0].AMOUNT == 0)
            {
                GM.Cat_DB[0].AMOUNT = 1;
            }
            BgMove.newAnimalChk = true;
        }
        else if (GM.AnimalChangeChk == 1)
        {
            block.body1.spriteName = "dog1";
            block.body2.spriteName = "dog1_1";

            if (GM.Cat_DB[14].AMOUNT == 0)
            {
                GM.Cat_DB[14].AMOUNT = 1;
            }
            BgMove.newAnimalChk = true;
        }

        GM.BlockNum.Add(obj);
        return block;
    }
}
