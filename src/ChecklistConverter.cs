/*
 * Turns a checklist's raw item counts into a JSON description split into three buckets: "npc",
 * "actor" and "other". ConvertChecklist picks a name table by the list's ActorId. It then walks
 * every key of the input and, for each recognised name, writes an entry through one of the two
 * private extension helpers. AddActorId keys an entry by the ActorId's integer value, and
 * AddString keys it by a literal name for items that have no ActorId mapping here. Both helpers
 * write the same {"complete", "amount"} pair, so a consumer can read every bucket entry the same
 * way.
 */
using Lornevel;
using Lornevel.Story;
using System.Linq;
using UnityEngine;

public static class ChecklistConverter {
  /// <summary>
  /// items maps lowercase item names to numbers, and each recognised number becomes that entry's
  /// "complete" value. Names not listed for the given list are ignored. A list id with no case
  /// below also yields a result whose three buckets are empty. Example: RecipeTheetox with
  /// {"lemon": 1, "salt": 3} gives {"npc":{}, "actor":{"&lt;int of
  /// ActorId.Lemon&gt;":{"complete":1,"amount":0}}, "other":{}}, and "salt" is dropped.
  /// </summary>
  public static JSONObject ConvertChecklist(ActorId list, JSONObject items) {
    // The keys are copied into an array so the loops below can index them by position.
    string[] itemNames = items.Keys.ToArray();

    JSONObject jsonObject = new JSONObject();

    // Only the villager, interview and message lists fill npc. The recipe and item lists fill
    // actor, and other is filled only through AddString with literal names.
    JSONObject npc = new JSONObject();
    JSONObject actor = new JSONObject();
    JSONObject other = new JSONObject();

    var n = itemNames.Length;
    // Each case repeats the same loop and differs only in its name-to-ActorId table and target
    // bucket. A new list needs its own case here, otherwise all of its items are dropped without
    // any error.
    switch (list) {
      case ActorId.RecipeTheetox:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          // The number is read before the name is matched, so it is read even for names that are
          // then skipped.
          var itemValue = items[itemName].Number;
          // C# string switches match exactly and case-sensitively, so "Lemon" or "lemon " falls
          // through and produces no entry.
          switch (itemName) {
            case "lemon":
              actor.AddActorId(ActorId.Lemon, itemValue);
              break;
            case "cucumber":
              actor.AddActorId(ActorId.Cucumber, itemValue);
              break;
            case "mint":
              actor.AddActorId(ActorId.Mint, itemValue);
              break;
            case "cinnamonstick":
              actor.AddActorId(ActorId.CinnamonStick, itemValue);
              break;
          }
        }
        break;
      // Villagers go to the npc bucket instead of actor, so consumers find them under "npc".
      case ActorId.ListVillagers:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "marcus":
              npc.AddActorId(ActorId.Marcus, itemValue);
              break;
            case "stefano":
              npc.AddActorId(ActorId.Stefano, itemValue);
              break;
            case "kobus":
              npc.AddActorId(ActorId.Kobus, itemValue);
              break;
            case "sibold":
              npc.AddActorId(ActorId.Sibold, itemValue);
              break;
            case "clea":
              npc.AddActorId(ActorId.Clea, itemValue);
              break;
            case "theo":
              npc.AddActorId(ActorId.Theo, itemValue);
              break;
            case "hophamster":
              npc.AddActorId(ActorId.HopHamster, itemValue);
              break;
          }
        }
        break;
      case ActorId.ListEngineParts:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "everlastingbox":
              actor.AddActorId(ActorId.EverlastingBox, itemValue);
              break;
            case "solinder":
              actor.AddActorId(ActorId.Solinder, itemValue);
              break;
            case "alternator":
              actor.AddActorId(ActorId.Alternator, itemValue);
              break;
            case "carburateur":
              actor.AddActorId(ActorId.Carburateur, itemValue);
              break;
            case "fueltank":
              actor.AddActorId(ActorId.Fueltank, itemValue);
              break;
            case "exhaust":
              actor.AddActorId(ActorId.Exhaust, itemValue);
              break;
            case "airfilter":
              actor.AddActorId(ActorId.Airfilter, itemValue);
              break;
            case "valve":
              actor.AddActorId(ActorId.Valve, itemValue);
              break;
            case "molarwheel":
              actor.AddActorId(ActorId.MolarWheel, itemValue);
              break;
            case "sparkplug":
              actor.AddActorId(ActorId.SparkPlug, itemValue);
              break;
          }
        }
        break;
      case ActorId.ListGummiGel:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "yellgel":
              actor.AddActorId(ActorId.Yellgel, itemValue);
              break;
            case "paint":
              actor.AddActorId(ActorId.Paint, itemValue);
              break;
            case "whitedust":
              actor.AddActorId(ActorId.WhiteDust, itemValue);
              break;
            case "springfreckle":
              actor.AddActorId(ActorId.SpringFreckle, itemValue);
              break;
          }
        }
        break;
      // Every seed gets an amount of 5 instead of the default 0; leaving out the third argument
      // would give amount 0.
      case ActorId.RecipeSeeds:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "seedpotato":
              actor.AddActorId(ActorId.SeedPotato, itemValue, 5f);
              break;
            case "seedchicory":
              actor.AddActorId(ActorId.SeedChicory, itemValue, 5f);
              break;
            case "seedcorn":
              actor.AddActorId(ActorId.SeedCorn, itemValue, 5f);
              break;
            case "seedleek":
              actor.AddActorId(ActorId.SeedLeek, itemValue, 5f);
              break;
            case "seedpea":
              actor.AddActorId(ActorId.SeedPea, itemValue, 5f);
              break;
          }
        }
        break;
      case ActorId.RecipeOlokIspopper:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "shoepolish":
              actor.AddActorId(ActorId.ShoePolish, itemValue);
              break;
            case "fingernail":
              actor.AddActorId(ActorId.Fingernail, itemValue);
              break;
            case "hairkobus":
              actor.AddActorId(ActorId.HairKobus, itemValue);
              break;
            case "salvia":
              actor.AddActorId(ActorId.Salvia, itemValue);
              break;
            case "drool":
              actor.AddActorId(ActorId.Drool, itemValue);
              break;
            case "snot":
              actor.AddActorId(ActorId.Snot, itemValue);
              break;
            case "cerumen":
              actor.AddActorId(ActorId.Cerumen, itemValue);
              break;
          }
        }
        break;
      case ActorId.ListDragonItems:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "firestimulatingliquorish":
              actor.AddActorId(ActorId.FireStimulatingLiquorish, itemValue);
              break;
            case "dragonsawdust":
              actor.AddActorId(ActorId.DragonSawdust, itemValue);
              break;
            case "musicbox":
              actor.AddActorId(ActorId.MusicBox, itemValue);
              break;
            case "knuffelbeer":
              actor.AddActorId(ActorId.KnuffelBeer, itemValue);
              break;
            case "knuffelmol":
              actor.AddActorId(ActorId.KnuffelMol, itemValue);
              break;
          }
        }
        break;
      // This list mixes buckets: water has no ActorId here and goes to other under the literal key
      // "water". The input names "droedels" and "lelies" map to ActorIds whose names differ from
      // the keys.
      case ActorId.ListDroedelbath:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "water":
              other.AddString("water", itemValue);
              break;
            case "droedels":
              actor.AddActorId(ActorId.Droedeltje, itemValue);
              break;
            case "lelies":
              actor.AddActorId(ActorId.Lilly, itemValue);
              break;
          }
        }
        break;
      // Shares "cucumber" and "cinnamonstick" with RecipeTheetox, and both lists map them to the
      // same ActorIds, so those entries get identical keys in either result.
      case ActorId.MonocktailRecipe:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "kissoculientje":
              actor.AddActorId(ActorId.KissOculientje, itemValue);
              break;
            case "cucumber":
              actor.AddActorId(ActorId.Cucumber, itemValue);
              break;
            case "cinnamonstick":
              actor.AddActorId(ActorId.CinnamonStick, itemValue);
              break;
          }
        }
        break;
      case ActorId.RecipeVegetableBath:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "corn":
              actor.AddActorId(ActorId.Corn, itemValue);
              break;
            case "leek":
              actor.AddActorId(ActorId.Leek, itemValue);
              break;
            case "potato":
              actor.AddActorId(ActorId.Potato, itemValue);
              break;
            case "chicory":
              actor.AddActorId(ActorId.Chicory, itemValue);
              break;
            case "pea":
              actor.AddActorId(ActorId.Pea, itemValue);
              break;
          }
        }
        break;
      // Amounts here are fixed per ingredient (5, 13, 2, 20, or 0 where omitted) and do not depend
      // on the input number, which only sets complete. squirrelbread goes to other by name.
      case ActorId.LifeElixirRecipe:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "elfdust":
              actor.AddActorId(ActorId.ElfDust, itemValue);
              break;
            case "forgetmenot":
              actor.AddActorId(ActorId.ForgetMeNot, itemValue, 5f);
              break;
            case "fourleafclover":
              actor.AddActorId(ActorId.FourLeafClover, itemValue, 13f);
              break;
            case "magentamushroom":
              actor.AddActorId(ActorId.MagentaMushroom, itemValue);
              break;
            case "reasonleaves":
              actor.AddActorId(ActorId.ReasonLeaves, itemValue, 2f);
              break;
            case "silverparticles":
              actor.AddActorId(ActorId.SilverParticles, itemValue, 20f);
              break;
            case "squirrelbread":
              other.AddString("squirrelbread", itemValue);
              break;
          }
        }
        break;
      // Two of the three ingredients land in other, so a consumer has to read both actor and other
      // to see the whole recipe.
      case ActorId.RecipeSweetLongCocktail:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "sweetlongpowder":
              actor.AddActorId(ActorId.SweetLongPowder, itemValue);
              break;
            case "icecubes":
              other.AddString("icecubes", itemValue);
              break;
            case "passionfruit":
              other.AddString("passionfruit", itemValue);
              break;
          }
        }
        break;
      case ActorId.RecipeSquirrelBread:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "almonds":
              actor.AddActorId(ActorId.Almonds, itemValue);
              break;
            case "raisin":
              actor.AddActorId(ActorId.Raisin, itemValue);
              break;
            case "cheese":
              other.AddString("cheese", itemValue);
              break;
            case "lettuce":
              other.AddString("lettuce", itemValue);
              break;
          }
        }
        break;
      // "raisin" also appears in RecipeSquirrelBread and RecipeHoneyPie, and every one of them
      // maps it to ActorId.Raisin.
      case ActorId.RecipeBriBraBread:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "raisin":
              actor.AddActorId(ActorId.Raisin, itemValue);
              break;
            case "sunflowerpit":
              actor.AddActorId(ActorId.SunFlowerPit, itemValue);
              break;
            case "funnynuts":
              actor.AddActorId(ActorId.FunnyNuts, itemValue);
              break;
          }
        }
        break;
      // The input keys here are short forms ("bee", "q") that map to BusyBee and MadameQ.
      // MessagesList reaches the same BusyBee id through the key "busybee".
      case ActorId.InterviewList:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "bee":
              npc.AddActorId(ActorId.BusyBee, itemValue);
              break;
            case "q":
              npc.AddActorId(ActorId.MadameQ, itemValue);
              break;
            case "unicorn":
              npc.AddActorId(ActorId.Unicorn, itemValue);
              break;
            case "kwiet":
              npc.AddActorId(ActorId.Kwiet, itemValue);
              break;
          }
        }
        break;
      case ActorId.MessagesList:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "lazybee":
              npc.AddActorId(ActorId.LazyBee, itemValue);
              break;
            case "forestcow":
              npc.AddActorId(ActorId.FemaleForestCow, itemValue);
              break;
            case "esmeralda":
              npc.AddActorId(ActorId.Esmeralda, itemValue);
              break;
            case "korbin":
              npc.AddActorId(ActorId.Korbin, itemValue);
              break;
            case "busybee":
              npc.AddActorId(ActorId.BusyBee, itemValue);
              break;
            case "melia":
              npc.AddActorId(ActorId.Melia, itemValue);
              break;
            case "snipverkouden":
              npc.AddActorId(ActorId.SnipVerkouden, itemValue);
              break;
            case "tomte":
              npc.AddActorId(ActorId.Tomte, itemValue);
              break;
          }
        }
        break;
      // whippedcream goes to other under its literal name, while raisin and honeypot use ActorIds.
      case ActorId.RecipeHoneyPie:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "raisin":
              actor.AddActorId(ActorId.Raisin, itemValue);
              break;
            case "honeypot":
              actor.AddActorId(ActorId.HoneyPot, itemValue);
              break;
            case "whippedcream":
              other.AddString("whippedcream", itemValue);
              break;
          }
        }
        break;
      // Uses its own input names ("sawdust", "teddy") for ActorIds that ListDragonItems reaches as
      // "dragonsawdust" and "knuffelbeer". The same id can therefore arrive under different input
      // keys depending on the list.
      case ActorId.NurseDragonList:
        for (int i = 0; i < n; i++) {
          var itemName = itemNames[i];
          var itemValue = items[itemName].Number;
          switch (itemName) {
            case "sawdust":
              actor.AddActorId(ActorId.DragonSawdust, itemValue);
              break;
            case "vitamine":
              actor.AddActorId(ActorId.Vitamines, itemValue);
              break;
            case "teddy":
              actor.AddActorId(ActorId.KnuffelBeer, itemValue);
              break;
          }
        }
        break;
    }

    // All three buckets are added even when empty, so readers can access "npc", "actor" and
    // "other" without checking that they exist.
    jsonObject.Add("npc", npc);
    jsonObject.Add("actor", actor);
    jsonObject.Add("other", other);
    return jsonObject;
  }

  /// <summary>
  /// Keys the entry by the enum's integer value written as a decimal string. Renaming an ActorId
  /// leaves the output unchanged, but changing its numeric value changes the key. complete carries
  /// the input number, and amount defaults to 0. Being a private extension method, it is usable
  /// only inside this class.
  /// </summary>
  static void AddActorId(this JSONObject jsonObject, ActorId actorId, double complete, double amount = 0) {
    var value = new JSONObject();
    value.Add("complete", complete);
    value.Add("amount", amount);
    jsonObject.Add(((int)actorId).ToString(), value);
  }

  /// <summary>
  /// Same entry shape as AddActorId, but the key is the given name exactly as passed; it is used
  /// for items with no ActorId mapping here.
  /// </summary>
  static void AddString(this JSONObject jsonObject, string name, double complete, double amount = 0) {
    var value = new JSONObject();
    value.Add("complete", complete);
    value.Add("amount", amount);
    jsonObject.Add(name, value);
  }
}
