/*
 * Sells oracle cards from a clickable machine with the same confirm, purchase and animation flow
 * as the ball machine. Each purchase yields either the single purple card or a new oracle card
 * actor filled with a random oracle. A per-scene counter "cardspurchased" is read before and
 * raised after every purchase. With the counter starting at 0, the purple card is certain from the
 * third purchase on if it was not yet bought; before that it comes with a chance that depends on
 * quest progress. busy is cleared only when the purchase's state save has finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;
using Lornevel.Networking;

public class SBDAct3OracleMachineBehaviour : MonoBehaviour, IPointerClickHandler
{
	private static readonly float InteractionDistance = 5;
	private static readonly float EjectTime = 0.75f;

	private static readonly string PurchaseAnimName = "RigAction";
	private static readonly string DoYouWantToBuyMessage = "Dit kost {nbkwetons} kwetons. Weet je zeker dat je dit wil betalen?";
	private static readonly string OracleCardName = "OracleCard";

	public Animation ejectAnim;

	/// <summary>
	/// These chances are fractions compared against UnityEngine.Random.value in [0, 1]; 0.1 gives
	/// the purple card on about one in ten eligible purchases.
	/// </summary>
	public float purpleCardHardSpawnChance = 0.1f;
	public float purpleCardEasySpawnChance = 0.4f;

	private float PurpleSpawnChance
	{
		get
		{
			// The easy chance needs both quests completed and exactly seven fetch conditions done;
			// any other combination, including more than seven, falls back to the hard chance.
			QuestManager qm = GameController.Story.QuestMan;
			bool hasCompleted = qm.IsCompleted(QuestId.DA3_CollectGifts) && qm.IsCompleted(QuestId.DA3_BakePartyPies);
			int nrFetched = qm.NrCompletedConditions(QuestId.DA3_FetchInstruments);
			return (hasCompleted && nrFetched == 7) ? purpleCardEasySpawnChance : purpleCardHardSpawnChance;
		}
	}

	private bool busy;
	
	
	// Use this for initialization
	void Start()
	{
		ejectAnim.gameObject.SetActive(false);
	}


	private void OnClick()
	{
		if (busy || (Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance))
		{
			return;
		}
		busy = true;
		Actor oracleCard = GameController.Story.ActorMan.FindActorByName(OracleCardName);
		string text = TextLocalization.Get(DoYouWantToBuyMessage);
		string message = text.Replace("{nbkwetons}", oracleCard.State.ShopCost.ToString());
		QuestionPanelParams questionArgs = new QuestionPanelParams
		{
			Text = message
		};
		MonoSingleton<UIController>.Instance.OpenPanel("QuestionPanel", questionArgs, OnYesAnswered);
	}
	
	private void OnYesAnswered(IPanelController controller)
	{
		UGUIQuestion questionPanel = (controller as UGUIQuestion);
		if (questionPanel != null && questionPanel.Answer == QuestionPanelAnswers.Yes)
		{
			StartCoroutine(TryPurchaseCard());
		}
		else
		{
			busy = false;
		}
	}

	private IEnumerator TryPurchaseCard()
	{
		Purchase purchase = Purchase.PurchaseExternalGame(OracleCardName);
		while (!purchase.IsCompleted)
		{
			yield return null;
		}
		switch (purchase.Result)
		{
			case PurchaseResult.Success:
				{
					StartCoroutine(Activate());
					MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
					break;
				}
			case PurchaseResult.OutOfMoney:
				{
					PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1f, true, false);
					busy = false;
					break;
				}
			// Other failures show a message and make the machine clickable again.
			default:
				{
					MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
					busy = false;
					break;
				}
		}
	}

	private IEnumerator Activate()
	{
		// The scene state is read before the animation, so the counter check and the increment
		// below act on the same object that is added to the save request.
		SceneState sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
		Animation anim = gameObject.GetComponent<Animation>();
		anim.clip = anim.GetClip(SBDAct3OracleMachineBehaviour.PurchaseAnimName);
		anim.Play();
		yield return new WaitForSeconds(anim.clip.length - SBDAct3OracleMachineBehaviour.EjectTime);
		ejectAnim.gameObject.SetActive(true);
		ejectAnim.Play();
		yield return new WaitForSeconds(ejectAnim.clip.length);
		ejectAnim.gameObject.SetActive(false);
		ActorManager actorManager = GameController.Story.ActorMan;
		Actor purpleCard = actorManager.FindActorByObjectId(ActorId.PurpleOracleCard);
		StateSaveRequest request = new StateSaveRequest();
		// The counter is checked before it is raised: the first and second purchases see 0 and 1
		// and go to the random branch, while the third sees 2 and gives the purple card unless
		// "ispurchased" is already set.
		if (sceneState.GetNumber("cardspurchased") >= 2 && !purpleCard.State.GetBool("ispurchased"))
		{
			purpleCard.State.SetBool("ispurchased", true);
			purpleCard.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
			GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_PurpleOracle , QuestConditions.DA3_PurpleOracle.GotPurpleOracle, request);
			request.AddCallback(delegate(StateSaveRequest res)
			{
				busy = false;
			});
		}
		else
		{
			// The roll only matters while the purple card is unbought; once "ispurchased" is true
			// a regular card is always created.
			float randInt = UnityEngine.Random.value;
			
			if (!purpleCard.State.GetBool("ispurchased") && randInt < PurpleSpawnChance)
			{
				purpleCard.State.SetBool("ispurchased", true);
				purpleCard.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
				GameController.Story.QuestMan.CompleteCondition(QuestId.DA3_PurpleOracle , QuestConditions.DA3_PurpleOracle.GotPurpleOracle, request);
				request.AddCallback(delegate(StateSaveRequest res)
				{
					busy = false;
				});
			}
			else
			{
				Actor oraclePrefab = actorManager.FindActorByObjectId(ActorId.OracleCard);
				Actor actorDuplicate = actorManager.CreateDuplicate(oraclePrefab.Id, string.Empty, string.Empty, string.Empty);
				// Each regular card gets its own random oracle, which is stored as JSON under
				// "Oracle" before the duplicate is initialised.
				OracleContainer oracle = OracleContainer.GenerateRandomOracle();
				actorDuplicate.State.SetObject("Oracle", oracle.GetJSON());
				actorDuplicate.Init(MonoSingleton<GameController>.Instance.CurrentScene);
				actorDuplicate.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
				request.AddCallback(delegate(StateSaveRequest res)
				{
					busy = false;
				});
			}
		}
		// Both branches store the old value plus one; a count of 0 becomes 1.
		if (sceneState.GetNumber("cardspurchased").Equals(0))
		{
			sceneState.SetNumber("cardspurchased", 1.0);
		}
		else
		{
			sceneState.SetNumber("cardspurchased", sceneState.GetNumber("cardspurchased") + 1.0);
		}
		// The scene state joins the same request as the backpack and quest changes, so a single
		// Execute saves all of them and then runs the callback that clears busy.
		request.Add(sceneState, false);
		request.Execute();
		yield break;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		OnClick();
		eventData.Use();
	}
}
