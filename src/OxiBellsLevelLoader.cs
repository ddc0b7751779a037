using Helpers;
using System.Collections.Generic;
using UnityEngine;

public class OxiBellsLevelLoader
{
    public TextAsset[] _levelAssets; //TextAsset to store the level texts, constructed by level editor, loaded with OxiBellsController

    /// <summary>
    /// Generates a random story for arcadia play, uses the same generation concept as the pattern recognition in the level
    /// editor but simplified to two repeating rows.
    /// </summary>
    public List<int> GenerateLevel()
    {
        // Level list format matches CreateLevel: 0 empty, colour+1 otherwise, rows alternating 11
        // and 10 cells.
        int width = OxiBellsGrid.wideRowWidth; //11

        bool wideRow = true;
        // Five rows: 11+10+11+10+11 = 53 cells.
        int height = 5;

        List<int> result = new List<int>();

        for (int i = 0; i < height; i++) //Two repeating rows for arcadia mode
        {
            if (wideRow) //Force (make not optional) a row with narrow spaces when placing bells in the grid
            {
                wideRow = false;

                for (int j = 0; j < width; j++)
                {
                    // Range with ints excludes the max, so this gives 1 to minAmountOfColors.
                    result.Add(UnityEngine.Random.Range(1, OxiBellsController.Instance.minAmountOfColors + 1));
                }
            }
            else
            {
                wideRow = true;

                for (int j = 0; j < width - 1; j++)
                {
                    result.Add(UnityEngine.Random.Range(1, OxiBellsController.Instance.minAmountOfColors + 1));
                }
            }
        }

        List<int> indexesOfPossibleCoords = new List<int>();
        for (int i = 0; i < result.Count; i++)
        {
            indexesOfPossibleCoords.Add(i);
        }

        for (int i = 0; i < OxiBellsController.Instance.minAmountOfOxiBells; i++)
        {
            // The value picked is a position in indexesOfPossibleCoords, yet it is written
            // straight to result; after removals it may no longer be the listed cell.
            int index = UnityEngine.Random.Range(0, indexesOfPossibleCoords.Count);
            result[index] = (int)OxiBellsColor.Oxi + 1; //+ 1 because of level editor level array composition 0 = empty
            indexesOfPossibleCoords.RemoveAt(index);
        }

        return result;
    }

    /// <summary>
    /// Loads a level from memory, is used in the story mode and by the level editor
    /// </summary>
    public List<int> LoadStoryLevel(int index)
    {
        List<int> result = XmlSerializer.DeserializeXml<List<int>>(_levelAssets[index].text);
        return result;
    }
}
