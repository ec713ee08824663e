/*
 * Runs one bonus-mode game from the command line. It takes the board rows from the file in the
 * first argument, or a built-in 5x5 board, and the move count from the second argument, or 3. It
 * fills the injected grid with simple elements, prints the board, runs the start command, and
 * prints the board and the player's totals once the view shows a result.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;

/// <summary>
/// The host's part only: builds the scene Unity would load, lays a board given as text (one letter a
/// colour, one line a row), runs bonus mode and steps the engine clock until the game is over.
/// Usage: dotnet run --project example [board.txt] [moves]
/// </summary>
public static class Program
{
    private const string COLOR_LETTERS = " RBGPYO";

    public static void Main(string[] args)
    {
        string[] rows = args.Length > 0 ? File.ReadAllLines(args[0]) : new[] { "RGBYO", "BYRGP", "GRYBO", "YBGRP", "OPRGB" };
        int moves = args.Length > 1 ? int.Parse(args[1]) : 3;

        // The view is made before the root because starting the context binds the MatchGameView
        // that already exists in the scene.
        var view = new GameObject("match-game-view").AddComponent<MatchGameView>();
        view.txtMoves = new GameObject("moves").AddComponent<TextMeshProUGUI>();
        view.txtResult = new GameObject("result").AddComponent<TextMeshProUGUI>();
        var root = new GameObject("game-root").AddComponent<GameRoot>();

        var grid = root.context.injectionBinder.GetInstance<Grid>();
        for (int row = 0; row < rows.Length; row++)
        {
            for (int column = 0; column < rows[row].Length; column++)
            {
                // A letter's index in COLOR_LETTERS is its colour number: 'g' becomes 'G', which
                // is index 3, GREEN; a space gives 0, NONE.
                var color = (ElementColor)COLOR_LETTERS.IndexOf(char.ToUpper(rows[row][column]));
                grid.setElement(new ElementSimple(color), new CellHolder(new CellRC(row, column)));
            }
        }
        var player = root.context.injectionBinder.GetInstance<IPlayer>();
        player.Moves = (PlayerMoves)moves;

        Console.WriteLine("Board before, " + moves + " moves left:");
        Print(grid, rows);
        root.context.injectionBinder.GetInstance<BonusModeStartCommand>().Execute();
        // GameOverCommand tells the view to write txtResult, so the first non-empty text ends the
        // loop.
        while (string.IsNullOrEmpty(view.txtResult.text))
        {
            Engine.Step();
        }
        Console.WriteLine("Board after (. cleared, lower case a booster):");
        Print(grid, rows);
        Console.WriteLine("Moves left: " + (int)player.Moves + ", remainder moves: " + (int)player.RemainderMoves);
        Console.WriteLine("Result: " + view.txtResult.text + ", score: " + player.LastPlayedScore + ", after " + Time.time.ToString("0.0") + " s");
    }

    private static void Print(Grid grid, string[] rows)
    {
        var lines = new char[rows.Length][];
        for (int row = 0; row < rows.Length; row++)
        {
            // Each row starts as spaces at the input row's length, so a cell with no top element
            // prints blank.
            lines[row] = new string(' ', rows[row].Length).ToCharArray();
        }
        grid.forEachTop(element =>
        {
            char letter = COLOR_LETTERS[(int)((IElementColorable)element).Color];
            // Cleared elements stay in their cells, so they print as '.'; any IBoostable prints
            // its colour letter in lower case.
            lines[element.RC.row][element.RC.column] = element.Status == ElementStatus.CLEARED ? '.' : element is IBoostable ? char.ToLower(letter) : letter;
        });
        foreach (char[] line in lines)
        {
            Console.WriteLine(new string(line));
        }
    }
}
