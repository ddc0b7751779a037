using Lornevel;
using Lornevel.Story;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MonkeyPictureCombiner : ActorCombiner
{
    public static readonly int[] MonkeyPictureIds =
    {
        (int)ActorId.BalconyPicture,
#if !PERSEUS_BETA
        (int)ActorId.APictureA,
        (int)ActorId.APictureB,
        (int)ActorId.APictureC,
        (int)ActorId.APictureD,
        (int)ActorId.APictureE,
        (int)ActorId.APictureF,
        (int)ActorId.APictureG,
        (int)ActorId.APictureH,
        (int)ActorId.APictureI,
        (int)ActorId.APictureJ,
        (int)ActorId.APictureK,
        (int)ActorId.APictureL,
        (int)ActorId.APictureM
#endif
    };

    private bool IAmMasterPicture
    {
        get { return MyActor.State.ObjectId == (int)ActorId.MonkeyPicture; }
    }

    private bool IsPicturePart(int objectId)
    {
        return MonkeyPictureIds.Contains(objectId);
    }

    protected override bool CheckCanCombineWith(Actor other)
    {
		bool hasMasterPicture = GameController.Story.BackPack.ContainsActorByObjectId((int)ActorId.MonkeyPicture);

		if (hasMasterPicture && !IAmMasterPicture)
		{
			return false;
		}
     
		return IsPicturePart(other.State.ObjectId);
    }

	public override Actor CombineWith (Actor other)
	{
		if (IAmMasterPicture)
		{
			int[] found = new List<int> (MyActor.State.GetIntArray ("foundids")) { other.State.ObjectId }.Distinct ().ToArray ();
			JSONArray newArr = new JSONArray ();
			for (int idx = 0; idx < found.Length; idx++) 
			{
				newArr.Add ((double)found [idx]);
			}

			MyActor.State.SetArray ("foundids", newArr);
			return MyActor;
		}

		Actor masterPicture = GameController.Story.ActorMan.FindActorByObjectId (ActorId.MonkeyPicture);
		masterPicture.State.AddArrayValue("foundids", (double)other.State.ObjectId);
		masterPicture.State.AddArrayValue("foundids", (double)MyActor.State.ObjectId);
		return masterPicture;
	}
}
