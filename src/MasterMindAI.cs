/*
 * Generates a random secret color code and scores guesses against it. CreateCode refills the
 * shared Code list and broadcasts it as AICodeCreated. Validate compares a guess with that same
 * list, so it only makes sense after CreateCode.
 */
using System;
using System.Collections.Generic;
using Lornevel;
using Random = System.Random;

public class MasterMindValidationResult
{
	public int CompletelyCorrect { get; set; }
	public int ColorCorrect { get; set; }
}

public class MasterMindAI
{
	private readonly List<MasterMindColor> _code = new List<MasterMindColor>();

	public List<MasterMindColor> Code { get { return _code; } }

	public void CreateCode(int length, bool doublesAllowed)
	{
		Code.Clear();

		var rand = new Random();

		var history = new List<int>();

		for (var i = 0; i < length; i++)
		{
			var getValues = Enum.GetValues(typeof(MasterMindColor));

			int random;
			// Rerolls only when repeats are forbidden and this index was already drawn; with
			// repeats allowed the first draw is kept.
			do
			{
				random = rand.Next(getValues.Length);
			} while (!doublesAllowed && history.Contains(random));

			history.Add(random);
			Code.Add((MasterMindColor)random);
		}

		Messenger.Broadcast(MasterMindMessages.AICodeCreated, Code);
	}

	public MasterMindValidationResult Validate(List<MasterMindColor> guess)
	{
		var result = new MasterMindValidationResult();

		// find fullMatches
		var fullMatches = new List<int>();
		for (var i = 0; i < guess.Count; i++)
		{
			if (Code[i] == guess[i])
			{
				result.CompletelyCorrect++;
				fullMatches.Add(i);
			}
		}

		//make shallow copy of the full fullMatches
		var fullMatchesSnapShot = fullMatches.GetRange(0, fullMatches.Count);

		//find color fullMatches
		for (var i = 0; i < guess.Count; i++)
		{
			// Guess positions that fully matched are skipped. The snapshot is used because
			// fullMatches also collects code indices consumed by color matches. Example: code R G
			// B B with guess B B R Y gives 0 exact and 3 color matches.
			if (!fullMatchesSnapShot.Contains(i))
			{
				for (var j = 0; j < Code.Count; j++)
				{
					if(!fullMatches.Contains(j) && Code[j] == guess[i])
					{
						result.ColorCorrect++;
						fullMatches.Add(j);
						break;
					}
				}
			}
		}
		
		return result;
	}
}
