using System.Collections;
using System.Collections.Generic;
using Anima2D;
using UnityEngine;
using Lornevel;
using Helpers;

/// <summary>
/// Bell grid stored as a flat list of height*width slots; each row uses 21 slots, wide-row bells on
/// even offsets (column*2) and narrow-row bells on odd offsets (column*2+1), so a slot index is
/// row*21 plus that offset.
/// </summary>
public class OxiBellsGrid : MonoBehaviour
{
    private const int height = 13; //template for evt future expansion
    private const int width = 21; //template for evt future expansion
    private const float destroyColoredDelay = 0.05f; //Delay in seconds until we destroy all bells of the same color
    private const float destroyIsolatedDelay = 0.4f; //Delay in seconds until we destroy all isolated bells
    private const float destroyAllDelay = 1.2f; //Delay in seconds until we destroy all remaining bells in the case of story mode win/lose

    public static readonly float bellHorizontalDistance = 0.13f;
    public static readonly float bellVerticalDistance = 0.11f;
    public static readonly float rowOffset = OxiBellsGrid.bellHorizontalDistance / 2.0f;
    public static readonly int wideRowWidth = 11;    
    
    int _nrOfBellsDestroyed;    

    public OxiBellsGridBell gridBellPrefab;

    public OxiBellFallingBell fallingBellPrefab;
    public RuntimeAnimatorController oxiAnimController;

    int _nrOfOxiBellsInGrid = 5;

    float _chanceOfAdoptingNeighbourColor = 0.45f;

    /// <summary>
    /// Capacity is fixed at 13*21 = 273 and the loops below iterate to Capacity, so the list must
    /// always be padded with nulls to that length before indexing.
    /// </summary>
    readonly List<OxiBellsGridBell> _grid = new List<OxiBellsGridBell>(height * width);
    public bool LastRowWasThin { get; set; }

    public bool CanAddRows { get; set; }

    void Awake()
    {
        LastRowWasThin = true;

        // Fill every slot with null so indexing up to Capacity is valid; an empty List has Count 0
        // even with capacity reserved.
        for (int i = 0; i < _grid.Capacity; i++)
        {
            _grid.Add(null);
        }
    }

    IEnumerator DoWaitUntilDestroyColored(OxiBellsGridBell bell)
    {
        yield return new WaitForSeconds(destroyColoredDelay);
        DestroySameColorBells(bell);
    }

    IEnumerator DoWaitUntilDestroyIsolated()
    {
        yield return new WaitForSeconds(destroyIsolatedDelay);
        DestroyIsolatedBells();
    }

    /// <summary>
    /// Destroys all oxibells on the grid and from memory with a time delay for transition to final score screen
    /// </summary>
    public void WaitUntilDestroyAll(OxiBellsDestroyArgs args)
    {
        StartCoroutine(DoWaitUntilDestroyAll(args));
    }

    IEnumerator DoWaitUntilDestroyAll(OxiBellsDestroyArgs args)
    {
        yield return new WaitForSeconds(destroyAllDelay);
        DestroyAllBells(args);
    }

    public void DestroyLevel()
    {
        LastRowWasThin = true;

        for (int i = 0; i < _grid.Capacity; i++)
        {
            if (_grid[i] != null)
            {
                // Every colour except Oxi is counted down here, matching the count made in
                // CreateBell.
                if (_grid[i].Color != OxiBellsColor.Oxi)
                {
                    OxiBellsController.Instance.Canon.AvailableColors[_grid[i].Color]--;
                }

                Destroy(_grid[i].gameObject);
                _grid[i] = null;
            }
        }
    }

    /// <param name="level">Structure from existing level. 0 = empty, 1 = red, 2 = blue, 3 = yellow, 4 = orange, 5 = green, 6 = purple, 7 = oxi</param>
    public void CreateLevel(List<int> level)
    {
        LastRowWasThin = true;

        // Clears references only; bells still in the scene are not destroyed here, so DestroyLevel
        // is expected to run first.
        for (int i = 0; i < _grid.Capacity; i++)
        {
            _grid[i] = null;
        }

        int currentRow = 0;
        int currentColumn = 0;
        int currentRowWidth = wideRowWidth;

        for (int i = 0; i < level.Count; i++)
        {
            if (level[i] == 0)
            {
                // Empty cells keep the null that the clearing loop above set.
            }
            else
            {
                // Slot i*2 puts input cell i on an even offset; with 11-wide rows the input index
                // and grid slot only line up for the first row.
                if (LastRowWasThin) //character array creates rows bottom-up, wide row is the last row in the grid
                {
                    _grid[i * 2] = CreateBell(currentColumn, currentRow, LastRowWasThin, (OxiBellsColor)(level[i] - 1),
                                              new Vector3(
                        OxiBellsGrid.bellHorizontalDistance * ((i + (currentRow / 2)) % wideRowWidth),
                        -OxiBellsGrid.bellVerticalDistance * currentRow, 0.0f));
                }
                else
                {
                    _grid[i * 2] = CreateBell(currentColumn, currentRow, LastRowWasThin, (OxiBellsColor)(level[i] - 1),
                                              new Vector3(
                        OxiBellsGrid.bellHorizontalDistance * ((i + (currentRow / 2)) % wideRowWidth) + OxiBellsGrid.rowOffset,
                        -OxiBellsGrid.bellVerticalDistance * currentRow, 0.0f));
                }
            }

            currentColumn += 1;

            // Input rows alternate 11 and 10 cells wide, so the column counter wraps at the
            // current row width; e.g. cells 0 to 10 are row 0, 11 to 20 are row 1.
            if (currentColumn == currentRowWidth) //End of row, lining up the grid
            {
                currentColumn = 0;
                currentRow += 1;
                LastRowWasThin = !LastRowWasThin;

                if (currentRowWidth == wideRowWidth) currentRowWidth = wideRowWidth - 1;
                else currentRowWidth = wideRowWidth;
            }
        }

        // Pad back up to Capacity in case fewer than 273 slots were set.
        for (int i = _grid.Count; i < _grid.Capacity; i++)
        {
            _grid.Add(null);
        }
    }

    /// <summary>
    /// Adds a new row of upgoing oxibells and lowers all remaining oxibells on the grid (Arcadia-mode only)
    /// </summary>
    public void AddNewRow()
    {
        if (CanAddRows)
        {
            //Move every row one step down
            for (int i = _grid.Capacity - 1; i > width - 1; i--)
            {
                _grid[i] = _grid[i - width];
                if (_grid[i] != null)
                    _grid[i].Row += 1;
            }

            // New top row takes the opposite shape of the previous one so the staggered pattern
            // continues.
            if (LastRowWasThin)
            {
                LastRowWasThin = false;

                for (int i = 0; i < width; i++)
                {
                    // Wide row: bells on even slots only, column i/2, e.g. slot 4 is column 2.
                    if (i % 2 == 0)
                    {
                        // Placed one spacing above row 0 because LowerPosition below moves every
                        // bell, including this one, down by one spacing.
                        _grid[i] = CreateBell(i / 2, 0, true, GetRandomColor(),
                            new Vector3(OxiBellsGrid.bellHorizontalDistance * i / 2.0f, OxiBellsGrid.bellVerticalDistance, 0.0f));
                    }
                    else
                    {
                        _grid[i] = null;
                    }
                }
            }
            else
            {
                LastRowWasThin = true;

                for (int i = 0; i < width; i++)
                {
                    // Narrow row: bells on odd slots only, column (i-1)/2, shifted right by
                    // rowOffset; slot 19 gives column 9.
                    if (i % 2 == 1)
                    {
                        _grid[i] = CreateBell((i - 1) / 2, 0, false, GetRandomColor(),
                            new Vector3(OxiBellsGrid.bellHorizontalDistance * (i - 1) / 2.0f + OxiBellsGrid.rowOffset, OxiBellsGrid.bellVerticalDistance, 0.0f));
                    }
                    else
                    {
                        _grid[i] = null;
                    }
                }
            }

            // Oxi placement runs before colouring, and DetermineRowColors skips Oxi bells so they
            // keep their colour.
            if (!OxiBellsController.Instance.isStoryMode) //story mode determines oxi colors manually
            {
                AddOxiBellsToLastRow();
                DetermineRowColors();
            }

            foreach (OxiBellsGridBell bell in _grid)
            {
                if (bell != null)
                    bell.LowerPosition();
            }
        }
    }

    /// <summary>
    /// Determines a random bell color for the newly added row. An important aspect is the chanceOfAdoptingNeighbourColor, 
    /// the variable that determines chance for a bell in the new row to have the same color as its neighbour
    /// </summary>
    void DetermineRowColors()
    {
        for (int i = 0; i < width; i++)
        {
            // Each non-Oxi bell in the new row either copies a random non-Oxi neighbour's colour
            // (chance 0.45) or gets a random colour; neighbours earlier in the row may already
            // have been recoloured.
            if (_grid[i] != null && _grid[i].Color != OxiBellsColor.Oxi)
            {
                OxiBellsController.Instance.Canon.AvailableColors[_grid[i].Color]--;

                if (UnityEngine.Random.Range(0f, 1f) <= _chanceOfAdoptingNeighbourColor)
                {
                    List<OxiBellsGridBell> bellsWithColors = new List<OxiBellsGridBell>();

                    foreach (OxiBellsGridBell neighbour in GetNeighbours(_grid[i]))
                    {
                        if (neighbour != null && neighbour.Color != OxiBellsColor.Oxi)
                        {
                            bellsWithColors.Add(neighbour);
                        }
                    }

                    if (bellsWithColors.Count > 0)
                        _grid[i].Color = bellsWithColors[UnityEngine.Random.Range(0, bellsWithColors.Count)].Color;
                    else
                        _grid[i].Color = GetRandomColor();
                }
                else
                {
                    _grid[i].Color = GetRandomColor();
                }

                OxiBellsController.Instance.Canon.AvailableColors[_grid[i].Color]++;
            }
        }
    }

    /// <summary>
    /// Determines the amount of oxibells to be added and picks spots to add oxibells on the newly added row, Arcadia-mode only.
    /// New Oxi-bells will never end up touching another Oxi-bell.
    /// </summary>
    void AddOxiBellsToLastRow()
    {
        // Target count grows by one per nrOfPointsBeforeNewOxi points, minus Oxi bells already
        // counted; a zero or negative result adds none.
        int amountOfOxiToAdd = OxiBellsController.Instance.minAmountOfOxiBells
                               + (OxiBellsController.Instance.Score / OxiBellsController.Instance.nrOfPointsBeforeNewOxi)
                               - _nrOfOxiBellsInGrid;

        if (amountOfOxiToAdd > OxiBellsController.Instance.maxNrOfOxisPerRow)
        {
            amountOfOxiToAdd = OxiBellsController.Instance.maxNrOfOxisPerRow;
        }

        List<int> availableColoredIndexes = new List<int>();
        for (int i = 0; i < width; i++)
        {
            if (_grid[i] != null)
            {
                availableColoredIndexes.Add(i);
            }
        }

        // Each attempt uses up a spot and increments the count even when rejected for touching
        // another Oxi, so fewer Oxi may appear than the count says. Running out of spots is not
        // checked.
        for (int i = 0; i < amountOfOxiToAdd; i++)
        {
            int index = UnityEngine.Random.Range(0, availableColoredIndexes.Count);
            bool allowed = true;

            foreach (OxiBellsGridBell checkedOxi in GetNeighbours(_grid[availableColoredIndexes[index]]))
            {
                if (checkedOxi != null && checkedOxi.Color == OxiBellsColor.Oxi)
                {
                    allowed = false;
                }
            }

            if (allowed)
            {
                OxiBellsController.Instance.Canon.AvailableColors[_grid[availableColoredIndexes[index]].Color]--;
                _grid[availableColoredIndexes[index]].Color = OxiBellsColor.Oxi;
            }

            availableColoredIndexes.RemoveAt(index);
            _nrOfOxiBellsInGrid++;
        }
    }

    /// <summary>
    /// Gets a random color from the amount of colors available, for Arcadia-mode an increasing amount of colors will appear throughout the game.
    /// </summary>
    OxiBellsColor GetRandomColor()
    {
        int maxInt;

        if (OxiBellsController.Instance.isStoryMode)
        {
            maxInt = OxiBellsController.nrOfColors;
        }
        else
        {
            // Colours start at 3 and add one per nrOfPointsBeforeNewColor points, clamped between
            // minAmountOfColors and nrOfColors.
            maxInt = 3 + OxiBellsController.Instance.Score /
                OxiBellsController.Instance.nrOfPointsBeforeNewColor;
            maxInt = Mathf.Clamp(maxInt, OxiBellsController.Instance.minAmountOfColors, OxiBellsController.nrOfColors);
        }

        // Integer Range excludes the upper bound, so the result is 0 to maxInt-1.
        return (OxiBellsColor)(UnityEngine.Random.Range(0, maxInt));
    }

    OxiBellsGridBell CreateBell(int column, int row, bool isInWide, OxiBellsColor color, Vector3 localPos)
    {
        OxiBellsGridBell bell = Instantiate(gridBellPrefab);
        bell.transform.parent = transform;
        bell.transform.localPosition = localPos;

        bell.Row = row;
        bell.Column = column;
        bell.IsInWideRow = isInWide;
        bell.Color = color;

        bell.name = "GridBell";

        // AvailableColors tracks live bells per colour for the cannon; every increment here must
        // be matched by a decrement when the bell is destroyed.
        if (color != OxiBellsColor.Oxi)
        {
            OxiBellsController.Instance.Canon.AvailableColors[color]++;
        }

        return bell;
    }

    bool CheckForInvalidSpotInGrid(ref OxiBellsBellHitArgs args)
    {
        int index;

        if (args.IsInWideRow)
        {
            // Same slot formula as AddBellToGrid; both must stay in step.
            index = (args.Row * width) + args.Column * 2;
        }
        else
        {
            index = (args.Row * width) + args.Column * 2 + 1;
        }

        if (index < 0 || index >= _grid.Count)
        {
            Debug.LogErrorFormat("index {0} on grid was out of range. Grid count is {1}", index, _grid.Count);
            // An out-of-range spot is replaced with a free neighbour inside the grid, as an
            // occupied one is below.
            return PlaceOnEmptyNeighbour(ref args);
        }

        if (_grid[index] != null)
        {
            Debug.LogError("Bell ended up on the position of another bell.");
            // On an occupied spot, args is replaced with a free neighbour's coordinates, which
            // AddBellToGrid then uses.
            return PlaceOnEmptyNeighbour(ref args);
        }

        return true;
    }

    public void AddBellToGrid(OxiBellsBellHitArgs args)
    {
        if (CheckForInvalidSpotInGrid(ref args))
        {
            int index;
            OxiBellsGridBell bell;

            if (args.IsInWideRow)
            {
                index = (args.Row * width) + args.Column * 2;
                bell = CreateBell(args.Column, args.Row, args.IsInWideRow, args.Color,
                    new Vector3(OxiBellsGrid.bellHorizontalDistance * args.Column, -OxiBellsGrid.bellVerticalDistance * args.Row, 0.0f));
            }
            else
            {
                index = (args.Row * width) + args.Column * 2 + 1;
                bell = CreateBell(args.Column, args.Row, args.IsInWideRow, args.Color,
                    new Vector3(OxiBellsGrid.bellHorizontalDistance * args.Column + OxiBellsGrid.rowOffset,
                    -OxiBellsGrid.bellVerticalDistance * args.Row, 0.0f));
            }

            _grid[index] = bell;
            _grid[index].PlaySquashAnimation();

            foreach (OxiBellsGridBell neighbour in GetNeighbours(_grid[index]))
            {
                if (neighbour != null) //No need to squash-animate empty spaces
                    neighbour.PlaySquashAnimation();
            }

            OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.BubbleSquash);

            // Both coroutines start together: colour match after 0.05 s, island check after 0.4 s,
            // so floating bells are found after the pop.
            StartCoroutine(DoWaitUntilDestroyColored(bell));
            StartCoroutine(DoWaitUntilDestroyIsolated());
        }
        else
        {
            Debug.LogError("Bell had invalid location and was ignored");
            // GridDone is still sent for a dropped shot so the fish turn goes on.
            Messenger.Broadcast(OxiBellsMessages.GridDone);
        }
    }

    /// <summary>
    /// Remove all bells of the same color that touch each other from the grid
    /// </summary>
    /// <param name="bell">GridBell that was hit by the canon so all following bells of the same color around it are destroyed</param>
    void DestroySameColorBells(OxiBellsGridBell bell)
    {
        List<OxiBellsGridBell> result = new List<OxiBellsGridBell>();
        result.Add(bell);

        List<OxiBellsGridBell> checkedBells = new List<OxiBellsGridBell>();

        GetSameColorBells(bell, result, checkedBells);

        // Only groups of three or more pop; the shot bell is counted in result.
        if (result.Count > 2)
        {
            foreach (OxiBellsGridBell b in result)
            {
                _nrOfBellsDestroyed++;
                DestroyBell(b, false);
            }

            // Triangular score on group size n: (n-1)(n-2)/2, e.g. 3 bells give 1, 5 bells give 6.
            int score = (_nrOfBellsDestroyed - 1) * (_nrOfBellsDestroyed - 2) / 2;
            OxiBellsController.Instance.ScorePoints(score);

            _nrOfBellsDestroyed = 0;


            OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.Pop);
        }
    }

    /// <summary>
    /// Removes any bells that are floating as islands in the air with no connection to the highest row
    /// </summary>
    void DestroyIsolatedBells()
    {
        List<OxiBellsGridBell> usedGridBells = new List<OxiBellsGridBell>();
        List<OxiBellsGridBell> toDestroy = new List<OxiBellsGridBell>();
        List<OxiBellsGridBell> resultIslands = new List<OxiBellsGridBell>();
        List<OxiBellsGridBell> checkedBells = new List<OxiBellsGridBell>();

        for (int i = 0; i < _grid.Capacity; ++i) //Make a copy of the grid for easy use of the list removal function
        {
            if (_grid[i] != null)
            {
                usedGridBells.Add(_grid[i]);
            }
        }

        // Each pass takes the first unvisited bell and flood-fills its group; checkedBells is
        // shared across passes so no bell joins two groups.
        while (usedGridBells.Count > 0) //Get all islands (islands are all groups of bells that do not touch the top row)
        {
            resultIslands.Add(usedGridBells[0]);
            GetAllConnectedBells(resultIslands[0], resultIslands, checkedBells);

            bool touchesTop = false;

            foreach (OxiBellsGridBell bell in resultIslands) //the bells of this group no longer need to be checked
            {
                usedGridBells.Remove(bell);
            }

            // A group survives only if some member sits in row 0.
            for (int i = 0; i < resultIslands.Count; ++i) //Check if island touches top
            {
                if (resultIslands[i].Row == 0)
                {
                    touchesTop = true;
                    break;
                }
            }

            if (!touchesTop)
            {
                foreach (OxiBellsGridBell bell in resultIslands) //real islands are added to the list of bells to destroy
                {
                    toDestroy.Add(bell);
                }
            }

            resultIslands.Clear();
        }

        // A row is added every N shots; it runs before the islands are destroyed, so rows shift
        // under bells still being dropped.
        int nextRowNrOfShots = OxiBellsController.Instance.Canon.NrOfShotsFired;

        if (OxiBellsController.Instance.isStoryMode)
        {
            if (nextRowNrOfShots % OxiBellsController.Instance.nrOfShotsBeforeNewRowStory == 0)
            {
                AddNewRow();
            }
        }
        else
        {
            if (nextRowNrOfShots % OxiBellsController.Instance.nrOfShotsBeforeNewRowArcadia == 0)
            {
                AddNewRow();
            }
        }

        bool clearDownStarted = false;

        foreach (OxiBellsGridBell bell in toDestroy)
        {
            // IsDestroyed guard stops one Oxi bell from triggering the win or score twice.
            if (bell.Color == OxiBellsColor.Oxi && !bell.IsDestroyed)
            {
                OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.Win);

                if (OxiBellsController.Instance.isStoryMode)
                {
                    //Win condition in thuringen level mode, all bells destroyed after delay
                    OxiBellsDestroyArgs args = new OxiBellsDestroyArgs(true);
                    // Cannon stops firing while the delayed clear-down runs.
                    OxiBellsController.Instance.Canon.IsActive = false;
                    if (!clearDownStarted)
                    {
                        clearDownStarted = true;
                        StartCoroutine(DoWaitUntilDestroyAll(args));
                    }
                }
                else
                {
                    _nrOfOxiBellsInGrid--;
                    OxiBellsController.Instance.ScorePoints(OxiBellsController.Instance.oxiBellPointValue);
                }
            }

            DestroyBell(bell, true);
        }

        // The fish listens for GridDone, so this must be sent after every shot.
        Messenger.Broadcast(OxiBellsMessages.GridDone);
    }

    /// <summary>
    /// Destroys all oxibells on the grid and from memory for canon update or arcadia game over
    /// </summary>
    void DestroyAllBells(OxiBellsDestroyArgs args)
    {
        for (int i = 0; i < _grid.Capacity; ++i)
        {
            if (_grid[i] != null)
            {
                DestroyBell(_grid[i], false);
            }
        }

        if (args.OxiCleared)
            OxiBellsController.Instance.CompleteLevel();
        else
            OxiBellsController.Instance.GameOver();

    }

    /// <summary>
    /// Delete the reference to the bell in the grid and play a delay animation for the bell, if oxibell the fish will be destroyed at the same time
    /// </summary>
    /// <param name="bell">the bell to be destroyed</param>
    public void DestroyBell(OxiBellsGridBell bell, bool isFalling)
    {
        // Called from several places; the IsDestroyed flag keeps AvailableColors from being
        // decremented twice for one bell.
        if (!bell.IsDestroyed)
        {
            // A separate falling object carries the visual, because the grid bell itself is
            // destroyed at once.
            OxiBellFallingBell falling = Instantiate(fallingBellPrefab, bell.transform.position, bell.transform.rotation) as OxiBellFallingBell;
            falling.gameObject.GetComponentInChildren<SpriteMeshInstance>().spriteMesh = bell.gameObject.GetComponentInChildren<SpriteMeshInstance>().spriteMesh;
            falling.transform.SetParent(transform);

            bell.IsDestroyed = true;
            Destroy(bell.gameObject);

            if (bell.Color != OxiBellsColor.Oxi)
            {
                OxiBellsController.Instance.Canon.AvailableColors[bell.Color]--;

                // Popped bells burst where they stand; dropped islands fall instead.
                if (!isFalling)
                {
                    falling.PopInPlace();
                }
            }
            else
            {
                falling.IsOxi = true;
            }
        }
    }

    /// <summary>
    /// If the original target is not an empty spot, this class will find an empty spot to place the incoming bell on
    /// </summary>
    bool PlaceOnEmptyNeighbour(ref OxiBellsBellHitArgs args)
    {
        // Searches around the bell that was hit if known, otherwise around the target spot, and
        // takes the first free neighbour in a fixed order.
        OxiBellsGridBell neighbour = args.Other;

        int column, row;
        bool inWideRow;

        if (neighbour != null)
        {
            column = neighbour.Column;
            row = neighbour.Row;
            inWideRow = neighbour.IsInWideRow;
        }
        else
        {
            column = args.Column;
            row = args.Row;
            inWideRow = args.IsInWideRow;
        }

        if (inWideRow)
        {
            if (column > 0)
            {
                if (SpotIsEmptyAndInBounds(((row - 1) * width) + ((column - 1) * 2 + 1)))
                {
                    args = new OxiBellsBellHitArgs(row - 1, column - 1, args.Color, !inWideRow);
                    return true;
                }

                if (SpotIsEmptyAndInBounds(((row + 1) * width) + ((column - 1) * 2 + 1)))
                {
                    args = new OxiBellsBellHitArgs(row + 1, column - 1, args.Color, !inWideRow);
                    return true;
                }

                if (SpotIsEmptyAndInBounds((row * width) + ((column - 1) * 2)))
                {
                    args = new OxiBellsBellHitArgs(row, column - 1, args.Color, inWideRow);
                    return true;
                }
            }

            if (column < wideRowWidth - 1)
            {
                if (SpotIsEmptyAndInBounds(((row - 1) * width) + (column * 2 + 1)))
                {
                    args = new OxiBellsBellHitArgs(row - 1, column, args.Color, !inWideRow);
                    return true;
                }

                if (SpotIsEmptyAndInBounds(((row + 1) * width) + (column * 2 + 1)))
                {
                    args = new OxiBellsBellHitArgs(row + 1, column, args.Color, !inWideRow);
                    return true;
                }

                if (SpotIsEmptyAndInBounds((row * width) + ((column + 1) * 2)))
                {
                    args = new OxiBellsBellHitArgs(row, column + 1, args.Color, inWideRow);
                    return true;
                }
            }
        }
        else
        {
            if (column > 0 && SpotIsEmptyAndInBounds((row * width) + ((column - 1) * 2 + 1)))
            {
                args = new OxiBellsBellHitArgs(row, column - 1, args.Color, inWideRow);
                return true;
            }

            if (column < wideRowWidth - 2 && SpotIsEmptyAndInBounds((row * width) + ((column + 1) * 2 + 1)))
            {
                args = new OxiBellsBellHitArgs(row, column + 1, args.Color, inWideRow);
                return true;
            }

            if (SpotIsEmptyAndInBounds(((row - 1) * width) + (column * 2)))
            {
                args = new OxiBellsBellHitArgs(row - 1, column, args.Color, !inWideRow);
                return true;
            }

            if (SpotIsEmptyAndInBounds(((row - 1) * width) + ((column + 1) * 2)))
            {
                args = new OxiBellsBellHitArgs(row - 1, column + 1, args.Color, !inWideRow);
                return true;
            }

            if (SpotIsEmptyAndInBounds(((row + 1) * width) + ((column + 1) * 2)))
            {
                args = new OxiBellsBellHitArgs(row + 1, column + 1, args.Color, !inWideRow);
                return true;
            }

            if (SpotIsEmptyAndInBounds(((row + 1) * width) + (column * 2)))
            {
                args = new OxiBellsBellHitArgs(row + 1, column, args.Color, !inWideRow);
                return true;
            }
        }

        Debug.LogError("Oxibell failed on finding a free spot with the empty neighbour patch");
        return false;
    }

    bool SpotIsEmptyAndInBounds(int index)
    {
        // A negative index from row 0 minus one row fails this check.
        return (index >= 0 && index < _grid.Capacity && _grid[index] == null);
    }

    /// <summary>
    /// Use the AddBelIfInBounds() to get all neighbours (empty or not) of a given bell.
    /// This whole class is quite unintuitive due to the offset-odd-width rows.
    /// </summary>
    /// <param name="bell">The bell to search the neighbours of</param>
    List<OxiBellsGridBell> GetNeighbours(OxiBellsGridBell bell)
    {
        List<OxiBellsGridBell> result = new List<OxiBellsGridBell>();

        // Wide-row bells have up to three neighbours on each side; edge columns 0 and 10 skip the
        // missing side. Narrow-row bells always check four diagonals and at most two side bells.
        if (bell.IsInWideRow)
        {
            if (bell.Column > 0)
            {
                // Indexes above row 0 come out negative and are dropped by AddBelIfInBounds; the
                // list can hold nulls for empty slots.
                AddBelIfInBounds(((bell.Row - 1) * width) + ((bell.Column - 1) * 2 + 1), result);
                AddBelIfInBounds(((bell.Row + 1) * width) + ((bell.Column - 1) * 2 + 1), result);
                AddBelIfInBounds((bell.Row * width) + ((bell.Column - 1) * 2), result);
            }

            if (bell.Column < wideRowWidth - 1)
            {
                AddBelIfInBounds(((bell.Row - 1) * width) + (bell.Column * 2 + 1), result);
                AddBelIfInBounds(((bell.Row + 1) * width) + (bell.Column * 2 + 1), result);
                AddBelIfInBounds((bell.Row * width) + ((bell.Column + 1) * 2), result);
            }
        }
        else
        {
            if (bell.Column > 0)
            {
                AddBelIfInBounds((bell.Row * width) + ((bell.Column - 1) * 2 + 1), result);
            }

            if (bell.Column < wideRowWidth - 2)
            {
                AddBelIfInBounds((bell.Row * width) + ((bell.Column + 1) * 2 + 1), result);
            }

            AddBelIfInBounds(((bell.Row - 1) * width) + (bell.Column * 2), result);
            AddBelIfInBounds(((bell.Row - 1) * width) + ((bell.Column + 1) * 2), result);
            AddBelIfInBounds(((bell.Row + 1) * width) + ((bell.Column + 1) * 2), result);
            AddBelIfInBounds(((bell.Row + 1) * width) + (bell.Column * 2), result);
        }

        return result;
    }

    /// <summary>
    /// These two overloads of the AddBelIfInBounds() function do the same, except for passing lists of bells or their corresponding 
    /// index in the list. This function will check if the index is in bounds of the grid list and add it to the result list that is passed.
    /// </summary>
    /// <param name="index">The index in the grid list of all bells of which we want to check the bounds</param>
    /// <param name="result">Resulting list of bells that are in bounds</param>
    void AddBelIfInBounds(int index, List<int> result)
    {
        if (index >= 0 && index < _grid.Capacity)
        {
            result.Add(index);
        }
    }

    void AddBelIfInBounds(int index, List<OxiBellsGridBell> result)
    {
        if (index >= 0 && index < _grid.Capacity)
        {
            result.Add(_grid[index]);
        }
    }

    /// <summary>
    /// Recursive function that gets a result list of all bells that touch each other and which are of the same color
    /// </summary>
    /// <param name="bell">The bell to get the same color neighbours of, will use GetNeighbours()-method to get all touching bells</param>
    void GetSameColorBells(OxiBellsGridBell bell, List<OxiBellsGridBell> result, List<OxiBellsGridBell> checkedBells)
    {
        foreach (OxiBellsGridBell neighbour in GetNeighbours(bell))
        {
            // checkedBells stops a bell from being visited twice, so the recursion ends.
            if (neighbour != null && !checkedBells.Contains(neighbour))
            {
                checkedBells.Add(neighbour);

                if (neighbour.Color == bell.Color && !result.Contains(neighbour))
                {
                    result.Add(neighbour);
                    GetSameColorBells(neighbour, result, checkedBells);
                }
            }
        }
    }

    /// <summary>
    /// Recursive function that adds all bells that touch each other to the result list
    /// </summary>
    /// <param name="bell">The bell to get the touching neighbours of, will use GetNeighbours()-method to get all touching bells</param>
    void GetAllConnectedBells(OxiBellsGridBell bell, List<OxiBellsGridBell> result, List<OxiBellsGridBell> checkedBells)
    {
        foreach (OxiBellsGridBell neighbour in GetNeighbours(bell))
        {
            if (neighbour != null && !checkedBells.Contains(neighbour))
            {
                checkedBells.Add(neighbour);
                result.Add(neighbour);
                GetAllConnectedBells(neighbour, result, checkedBells);
            }
        }
    }

    /// <summary>
    /// Check if a row on the grid holds any bell, helper function for stonefish class
    /// </summary>
    /// <param name="row">Row on the grid we want to check</param>
    public bool RowHasBells(int row)
    {
        int rowStart = (row * width);
        int rowEnd = rowStart + width;

        for (int i = rowStart; i < rowEnd; i++)
        {
            if (_grid[i] != null)
            {
                return true;
            }
        }

        return false;
    }
}
