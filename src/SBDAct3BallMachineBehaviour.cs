/*
 * Sells a magic ball from a clickable machine. A click close enough to the player opens a
 * confirmation panel, and a yes starts a purchase that is polled every frame. On success the
 * machine plays a purchase animation and then an eject animation, and a duplicated ball actor is
 * added to the backpack. The busy flag is set on the first accepted click and cleared on every
 * exit path (no answer, out of money, other failure, or the save callback), so only one purchase
 * runs at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;
using Lornevel.Story;
using Lornevel.Loca;
using Lornevel.Networking;

public class SBDAct3BallMachineBehaviour : MonoBehaviour, IPointerClickHandler
{
	public Animation ejectAnim;
	
	/// <summary>
	/// One of these clip names is picked at random for each successful purchase; the int overload
	/// of Random.Range excludes its upper bound, so indices 0 to 2 are possible.
	/// </summary>
	private static readonly string[] PurchaseAnimNames = new[] {"TurnSixth", "TurnLeft", "TurnRight"};
	private static readonly string DoYouWantToBuyMessage = "Dit kost {nbkwetons} kwetons. Weet je zeker dat je dit wil betalen?";
	private static readonly string MagicBallName = "MagicBall";
	
	private static readonly float InteractionDistance = 5;
	
	/// <summary>
	/// Seconds before the end of the purchase clip at which the eject animation starts, so the two
	/// overlap; with a 2 s clip the eject begins at 1.25 s.
	/// </summary>
	private static readonly float EjectTime = 0.75f;
	
	private bool busy;
	
	
	// Use this for initialization
	void Start ()
	{
		ejectAnim.gameObject.SetActive(false);
	}
	
	void OnClick()
	{
		if (busy || Vector3.Distance(transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) > InteractionDistance)
		{
			return;
		}
		busy = true;
		
		Actor magicball = GameController.Story.ActorMan.FindActorByName (MagicBallName);
		
		string message = TextLocalization.Get (DoYouWantToBuyMessage);
		// The localised template's placeholder is replaced by the ball actor's shop cost.
		message = message.Replace ("{nbkwetons}", magicball.State.ShopCost.ToString());
		
		var questionArgs = new QuestionPanelParams { Text = message };
		MonoSingleton<UIController>.Instance.OpenPanel("QuestionPanel", questionArgs, OnYesAnswered);
	}
	
	void OnYesAnswered(IPanelController controller)
	{
		UGUIQuestion questionPanel = controller as UGUIQuestion;
		if(questionPanel != null && questionPanel.Answer == QuestionPanelAnswers.Yes)
		{
			StartCoroutine( TryPurchaseBall() );
		}
		else
		{
			busy = false;
		}
	}
	
	IEnumerator TryPurchaseBall()
	{	
		// The purchase is checked once per frame until it finishes, and busy keeps further clicks
		// out meanwhile.
		Purchase purchase = Purchase.PurchaseExternalGame(MagicBallName);
		while(!purchase.IsCompleted)
		{
			yield return null;
		}
		
		switch(purchase.Result)
		{
		case PurchaseResult.Success:
			StartCoroutine( Activate() );
			MonoSingleton<ProfileMan>.Instance.Profile.UpdateCoins();
			break;
		case PurchaseResult.OutOfMoney:
			PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1f, true, false);
			busy = false;
			break;
		// Other failures show a message and make the machine clickable again.
		default:
			MonoSingleton<UIController>.Instance.DisplayMessage(GlobalNames.SomethingWentWrongMessage);
			busy = false;
			break;
		}
	}
	
	IEnumerator Activate()
	{
		// play animation
		Animation anim = gameObject.GetComponent<Animation>();
		string randomAnim = PurchaseAnimNames[Random.Range(0, PurchaseAnimNames.Length)];
		anim.clip = anim.GetClip(randomAnim);
		anim.Play();
		yield return new WaitForSeconds(anim.clip.length - EjectTime);
		ejectAnim.gameObject.SetActive(true);
		ejectAnim.Play();
		yield return new WaitForSeconds(ejectAnim.clip.length);
		ejectAnim.gameObject.SetActive(false);
		
		// create magic ball
		ActorManager actorMan = GameController.Story.ActorMan;
		Actor prefab = actorMan.FindActorByObjectId( ActorId.MagicBall );
		Actor clone = actorMan.CreateDuplicate(prefab.Id, string.Empty, string.Empty, string.Empty);
		clone.Init( MonoSingleton<GameController>.Instance.CurrentScene );
		// busy stays set until this save request finishes, so the machine cannot be used again
		// while the new ball is still being stored.
		StateSaveRequest request = new StateSaveRequest();
		clone.AddToBackPack(request, AddToBackpackAcquireOption.WhenNew);
		request.Execute( delegate(StateSaveRequest result) {
			busy = false;
		});
	}
	
	
	public void OnPointerClick(PointerEventData eventData) 
	{
		OnClick ();
		eventData.Use ();
	}
}
