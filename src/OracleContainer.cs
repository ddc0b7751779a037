/*
 * Holds one oracle as three values, a front text key, a back text key and a lucky number, and
 * moves them to and from a JSONObject. GenerateRandomOracle picks both keys from fixed tables and
 * draws the number; GetJSON and Parse use the same three field names, so an oracle written by one
 * can be read by the other.
 */
using Lornevel;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class OracleContainer
{
    public static readonly string MiddleLocale = "OracleFixedMiddle_";
    public static readonly string NumberTextLocale = "OracleFixedNumber_";
    public static readonly string NumberLocalePrefix = "OracleRandomNumber_0";

    /// <summary>
    /// Field names shared by GetJSON and Parse; changing one makes Parse miss values in JSON
    /// written with the old name.
    /// </summary>
    private static readonly string FrontJsonKey = "frontfext";
    private static readonly string BackJsonKey = "backtext";
    private static readonly string LuckyJsonNumber = "luckyNumber";

    /// <summary>
    /// Count of lucky numbers; GenerateRandomOracle draws from 1 to this value.
    /// </summary>
    private static readonly int LuckyNumbers = 9;
    
    public OracleContainer(string frontKey, string backKey, int luckyNumber)
    {
       FrontKey = frontKey;
       BackKey = backKey;
       LuckyNumber = luckyNumber;
    }

    public string FrontKey { get; private set; }
    public string BackKey { get; private set; }
    public int LuckyNumber { get; private set; }

    /// <summary>
    /// Appends the number to a prefix that already ends in 0, so 7 gives OracleRandomNumber_07.
    /// </summary>
    public string LuckyNumberText { get { return NumberLocalePrefix + LuckyNumber;} }

    /// <summary>
    /// Creates a JSON representation of the oracle.
    /// </summary>
    public JSONObject GetJSON()
    {
        var result = new JSONObject();
        
        result.Add(FrontJsonKey, FrontKey);
        result.Add(BackJsonKey, BackKey);
        // Stored as a double; Parse reads it back through GetNumber and casts to int, which drops
        // any fractional part, e.g. 3.0 becomes 3.
        result.Add(LuckyJsonNumber, (double)LuckyNumber);

        return result;
    }

    /// <summary>
    /// Both tables hold 28 keys, and front and back are drawn independently, giving 28 × 28 = 784
    /// text pairings.
    /// </summary>
    private static readonly string[] OracleFrontKeys = 
    {
        "OracleRandomFront_01",
        "OracleRandomFront_02",
        "OracleRandomFront_03",
        "OracleRandomFront_04",
        "OracleRandomFront_05",
        "OracleRandomFront_06",
        "OracleRandomFront_07",
        "OracleRandomFront_08",
        "OracleRandomFront_09",
        "OracleRandomFront_10",
        "OracleRandomFront_11",
        "OracleRandomFront_12",
        "OracleRandomFront_13",
        "OracleRandomFront_14",
        "OracleRandomFront_15",
        "OracleRandomFront_16",
        "OracleRandomFront_17",
        "OracleRandomFront_18",
        "OracleRandomFront_19",
        "OracleRandomFront_20",
        "OracleRandomFront_21",
        "OracleRandomFront_22",
        "OracleRandomFront_23",
        "OracleRandomFront_24",
        "OracleRandomFront_25",
        "OracleRandomFront_26",
        "OracleRandomFront_27",
        "OracleRandomFront_28"
    };

    private static readonly string[] OracleBackKeys = 
    {
        "OracleRandomBack_01",
        "OracleRandomBack_02",
        "OracleRandomBack_03",
        "OracleRandomBack_04",
        "OracleRandomBack_05",
        "OracleRandomBack_06",
        "OracleRandomBack_07",
        "OracleRandomBack_08",
        "OracleRandomBack_09",
        "OracleRandomBack_10",
        "OracleRandomBack_11",
        "OracleRandomBack_12",
        "OracleRandomBack_13",
        "OracleRandomBack_14",
        "OracleRandomBack_15",
        "OracleRandomBack_16",
        "OracleRandomBack_17",
        "OracleRandomBack_18",
        "OracleRandomBack_19",
        "OracleRandomBack_20",
        "OracleRandomBack_21",
        "OracleRandomBack_22",
        "OracleRandomBack_23",
        "OracleRandomBack_24",
        "OracleRandomBack_25",
        "OracleRandomBack_26",
        "OracleRandomBack_27",
        "OracleRandomBack_28"
    };

    /// <summary>
    /// Generates a new oracle.
    /// </summary>
    public static OracleContainer GenerateRandomOracle()
    {
        // Unity's integer Random.Range excludes its maximum, so the indices run 0 to Length - 1
        // and the lucky number 1 to 9.
        return new OracleContainer(OracleFrontKeys[Random.Range(0, OracleFrontKeys.Length)],
                                   OracleBackKeys[Random.Range(0, OracleBackKeys.Length)],
                                   Random.Range(1, 1 + LuckyNumbers));
    }

    /// <summary>
    /// Parses the provided JSON and makes a oracle out of it.
    /// </summary>
    /// <param name="json"> The JSON to parse. </param>
    /// <returns> The parsed oracle. </returns>
    public static OracleContainer Parse(JSONObject json)
    {
        // Both keys come from GetString and the number from GetNumber, mirroring the three Add
        // calls in GetJSON.
        return new OracleContainer(json.GetString(FrontJsonKey),
                                  json.GetString(BackJsonKey),
                                  (int)json.GetNumber(LuckyJsonNumber));
    }

    public override string ToString()
    {
        // Produces a short debug line such as f:OracleRandomFront_03 b:OracleRandomBack_12, n:5.
        return string.Format("f:{0} b:{1}, n:{2}", FrontKey, BackKey, LuckyNumber);
    }
}
