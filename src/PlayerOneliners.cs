/*
 * Shows the player's spoken oneliners as balloons. ToPlayerOneliner turns each key into a text key
 * by adding oneliner_ and MaleAvatar or FemaleAvatar according to the player creator. Category
 * calls take the next key from that category's Playlist; the other overloads use a given key, or a
 * key with a random numeric suffix. Every call first removes the player's existing balloons; the
 * SpeakOneliner methods return at once, while the DoSpeakOneliner coroutines wait on
 * UIController.YieldForOnelinerBalloon.
 */
using Lornevel;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public static class PlayerOneliners
{
    /// <summary>
    /// One Playlist per category, created once in this static field, so each list's position
    /// carries over between calls; looking up a category with no entry throws KeyNotFoundException.
    /// </summary>
    private static Dictionary<Enum, Playlist<string>> playerOneliners = new Dictionary<Enum, Playlist<string>>
    {
        {OnelinerCatagory.NoMoney, new Playlist<string>("CantPurchaseYet", "HaveToSaveSomeMore", "NotEnoughKwetons", "HaveToPracticeSomeMore")},
        {OnelinerCatagory.DressCompliment, new Playlist<string>("MirrorOnTheWall", "WowILookGood", "Awesome", "Rad", "Though")},
        {OnelinerCatagory.Laughing, new Playlist<string>("Laughing0", "Laughing1", "Laughing2", "Laughing3", "Laughing4", "Laughing5")},
        {OnelinerCatagory.HasNoWateringcan, new Playlist<string>("IHaveNoWateringCan0", "IHaveNoWateringCan1", "IHaveNoWateringCan2")},
        {OnelinerCatagory.EmptyWateringcan, new Playlist<string>("NoWaterInCan0", "NoWaterInCan1", "NoWaterInCan2")},
        {OnelinerCatagory.Timelock, new Playlist<string>("Patience", "MaybeLater")},
        {OnelinerCatagory.Awesome, new Playlist<string>("Awesome", "Awesome2", "Awesome3", "Awesome4", "Awesome5", "Awesome6", "Awesome7", "Rad")},
        {OnelinerCatagory.Locked, new Playlist<string>("DoorCantOpen", "CantEnter", "Impossible", "Patience", "MaybeLater")},
        {OnelinerCatagory.Megaphone, new Playlist<string>("BA1_0", "BA1_1", "BA1_2", "BA1_3")},
        {OnelinerCatagory.Dancing, new Playlist<string>("ComeOnLegs", "RockClock", "DiscoInferno", "PartyTime", "LookingGood")},
        {OnelinerCatagory.CantUse, new Playlist<string>("Nope", "ThatDoesntWork", "ThisCombinationDoesntWork")}
    };

    private static GameObject Player
    {
        get
        {
            return MonoSingleton<GameController>.Instance.Player;
        }
    }

    /// <summary>
    /// Includes the required balloon
    /// </summary>
    public static void SpeakOneliner(OnelinerCatagory catagory, float onelinerSize = 1.0f, bool balloonVisible = true, bool forced = false)
    {
        string nextOneliner = playerOneliners[catagory].Next();
        ShowOneliner(nextOneliner, onelinerSize, balloonVisible, forced);
    }

    /// <summary>
    /// Oneliner is defined as X_0, X_1 ... X_N where X is unprefixedKey and N is amountOfOneliners-1
    /// Includes balloon.
    /// </summary>
    public static void SpeakOneliner(string unprefixedKey, int amountOfOneliners, float onelinerSize = 1.0f, bool balloonVisible = true)
    {
        // With key A5 and 3 oneliners, this picks A5_0, A5_1 or A5_2, because the int Random.Range
        // excludes its upper bound.
        unprefixedKey = string.Format("{0}_{1}", unprefixedKey, UnityEngine.Random.Range(0, amountOfOneliners));
        ShowOneliner(unprefixedKey, onelinerSize, balloonVisible);
    }

    public static void SpeakOneliner(string unprefixedKey, float onelinerSize = 1.0f, bool balloonVisible = true) 
    {
        ShowOneliner(unprefixedKey, onelinerSize, balloonVisible);
    }

    private static void ShowOneliner(string unprefixedKey, float onelinerSize, bool balloonVisible, bool forced = false)
    {
        // Earlier balloons on the player are removed before the new one is shown.
        UGUIBalloonController.RemoveBalloons(MonoSingleton<GameController>.Instance.Player);
        var playerOneliner = ToPlayerOneliner(unprefixedKey);
        BalloonParams parameters;

        if (balloonVisible)
        {
            parameters = BalloonParams.CreateBalloonParams(Player, playerOneliner, GlobalNames.PlayerBalloonAnchor, onelinerSize);
        }
        else
        {
            // With balloonVisible false, CreateInvisibleBalloonParams is used, and it takes no
            // anchor or size.
            parameters = BalloonParams.CreateInvisibleBalloonParams(Player, playerOneliner);
        }

        // Only the category overload of SpeakOneliner can pass true here; the string overloads
        // leave forced at false.
        parameters.Force = forced;
        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(parameters);
    }

    public static string ToPlayerOneliner(string key)
    {
        // For a male player and key Rad, the result is oneliner_MaleAvatar_Rad.
        return string.Format(
            "oneliner_{0}Avatar_{1}",
            MonoSingleton<GameController>.Instance.PlayerCreator.IsMale ? "Male" : "Female",
            key);
    }

    public static IEnumerator DoSpeakOneliner(OnelinerCatagory catagory)
    {
        UGUIBalloonController.RemoveBalloons(MonoSingleton<GameController>.Instance.Player);
        // Builds BalloonParams with the constructor rather than CreateBalloonParams, using the
        // player anchor and no size.
        var parameters = new BalloonParams(Player, ToPlayerOneliner(playerOneliners[catagory].Next()), GlobalNames.PlayerBalloonAnchor);
        // Runs the balloon wait as a coroutine on the GameController and yields until it finishes.
        yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<UIController>.Instance.YieldForOnelinerBalloon(parameters));
    }

    public static IEnumerator DoSpeakOneliner(string unprefixedKey)
    {
        UGUIBalloonController.RemoveBalloons(MonoSingleton<GameController>.Instance.Player);
        var playerOneliner = ToPlayerOneliner(unprefixedKey);

        var parameters = BalloonParams.CreateBalloonParams(Player, playerOneliner, GlobalNames.PlayerBalloonAnchor);
        yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<UIController>.Instance.YieldForOnelinerBalloon(parameters));
    }
}
