/*
 * Turns collected magic balls into rainbow paint. ActivateRainbow removes balls from the backpack,
 * places the rainbow bucket in the scene and completes the quest condition, then saves everything
 * in one request. It then swings the rainbow out and back with two chained iTween rotations. The
 * bucket is kept in a field so that the first rotation's completion handler can initialise it.
 */
using System.Linq;
using UnityEngine;
using Lornevel;
using Lornevel.Story;


public class SBDAct3RainbowBehaviour : MonoBehaviour
{
	public GameObject Rainbow;
	public float RainbowSpeed = 3;
	private static readonly string RainbowBucketSpawnName = "RainbowBucketSpawn";

	private static int PurpleMagicBallCount {
		// The dialog stores the count as a number, and the cast truncates it to an int.
		get { return (int) GameController.Story.DialogMan.GetDialogState (DialogNames.DA3_EenhoornRegenboogverfRit).GetNumber ("magicballcount");}
	}
	
	private Actor bucket;
	private ParticleSystem sparkles;
	
	// Use this for initialization
	void Start ()
	{
		Rainbow.SetActive(false);
		
		GameObject sparklesObj = GameObject.Find("rainbow sparkles");
		if(sparklesObj != null)
		{
			sparkles = sparklesObj.GetComponent<ParticleSystem>();
		}
	}
	
	public void ActivateRainbow ()
	{
		StateSaveRequest request = new StateSaveRequest ();
		// Remove magic balls from the game.
		BackPack backpack = GameController.Story.BackPack;
		// Take removes at most that many balls; if the backpack holds fewer, all of them are
		// removed.
		var removedMagicBalls = backpack.GetActorsWithObjectId (ActorId.MagicBall).Take (PurpleMagicBallCount)
			.Select (
				a => a.Id);
		foreach (string magicBallActorId in removedMagicBalls)
		{
			backpack.Remove (magicBallActorId, request);
		}

		// Enable the bucket in the scene.
		bucket = GameController.Story.ActorMan.FindActorByObjectId (ActorId.BucketRainbow);
		bucket.State.CurrentScene = GlobalNames.DierieAct3SceneName;
		bucket.State.SpawnPoint = RainbowBucketSpawnName;
		GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_MakeRainbowPaint, QuestConditions.DA3_MakeRainbowPaint.MadeRainbowPaint, request);
		request.Add (bucket.State, false);
		request.Execute ();
		// Show the rainbow!
		Rainbow.SetActive (true);
		// The rainbow rotates -160 degrees on X; when done, iTween calls OnDoubleRainbowAllTheWay
		// on this object by name, so renaming that method breaks the chain.
		iTween.RotateAdd(Rainbow, iTween.Hash(iTweenX.time, RainbowSpeed, iTweenX.amount, new Vector3(-160,0,0), iTweenX.easeType, iTween.EaseType.easeOutExpo, iTweenX.onCompleteTarget, gameObject, iTweenX.onComplete, "OnDoubleRainbowAllTheWay"));
	}

	void OnDoubleRainbowAllTheWay()
	{
		// The bucket appears only after the first swing ends; then the rainbow rotates +160 back
		// to its start, and OnRainbowDone hides it.
		bucket.Init (MonoSingleton<GameController>.Instance.CurrentScene);
		iTween.RotateAdd(Rainbow, iTween.Hash(iTweenX.time, RainbowSpeed, iTweenX.amount, new Vector3(160,0,0), iTweenX.easeType, iTween.EaseType.easeOutExpo, iTweenX.onCompleteTarget, gameObject, iTweenX.onComplete, "OnRainbowDone"));
		if(sparkles != null)
		{
			sparkles.Stop();
		}
	}
	
	void OnRainbowDone()
	{
		Rainbow.SetActive(false);
	}
}
