using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using strange.extensions.injector.api;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scene as Unity would load it: the match view first, then the root that starts GameContext.
/// </summary>
public sealed class GameScene
{
    public const string COLOR_LETTERS = " RBGPYO";

    public readonly MatchGameView view;
    public readonly GameRoot root;
    public readonly IInjectionBinder binder;

    public GameScene()
    {
        Engine.Reset();
        view = new GameObject("match-game-view").AddComponent<MatchGameView>();
        view.txtMoves = new GameObject("moves").AddComponent<TextMeshProUGUI>();
        view.txtResult = new GameObject("result").AddComponent<TextMeshProUGUI>();
        view.sgHunter = new GameObject("hunter").AddComponent<SkeletonGraphic>();
        root = new GameObject("game-root").AddComponent<GameRoot>();
        binder = root.context.injectionBinder;
    }

    public T Get<T>(object name = null)
    {
        return binder.GetInstance<T>(name);
    }

    /// <summary>
    /// Lays a board, one letter a colour (lower case: a booster of boosterType), one string a row.
    /// </summary>
    public IElement[,] Lay(BoosterType boosterType, params string[] rows)
    {
        var grid = Get<Grid>();
        var elements = new IElement[rows.Length, rows[0].Length];
        for (int row = 0; row < rows.Length; row++)
        {
            for (int column = 0; column < rows[row].Length; column++)
            {
                char letter = rows[row][column];
                var color = (ElementColor)COLOR_LETTERS.IndexOf(char.ToUpper(letter));
                elements[row, column] = char.IsLower(letter) ? new ElementBooster(boosterType, color) : new ElementSimple(color);
                grid.setElement(elements[row, column], new CellHolder(new CellRC(row, column)));
            }
        }
        return elements;
    }

    /// <summary>
    /// The board as rows of letters: '.' for a CLEARED element, '+' for one CREATING, lower case for
    /// a booster.
    /// </summary>
    public string[] Board()
    {
        var lines = new SortedDictionary<int, char[]>();
        Get<Grid>().forEachTop(element =>
        {
            char[] line;
            if (!lines.TryGetValue(element.RC.row, out line))
            {
                lines[element.RC.row] = line = new string(' ', 9).ToCharArray();
            }
            char letter = COLOR_LETTERS[(int)((IElementColorable)element).Color];
            line[element.RC.column] = element.Status == ElementStatus.CLEARED ? '.' : element.Status == ElementStatus.CREATING ? '+' : element is IBoostable ? char.ToLower(letter) : letter;
        });
        return lines.Values.Select(line => new string(line).TrimEnd()).ToArray();
    }

    public void Step(float seconds)
    {
        float end = Time.time + seconds;
        while (Time.time < end)
        {
            Engine.Step();
        }
    }
}
