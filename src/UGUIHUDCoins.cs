/*
 * Shows the player's coin total and animates changes to it. Awake subscribes to the profile-loaded
 * and coins-updated messages. A real change while the object is active starts two coroutines on
 * the label components: one counts the label from the old total to the new one, and one fades a
 * signed delta label in and out while iTween moves it upward. In every other case the label is set
 * directly. The label is written only once a profile exists, and it uses the singular localized
 * word only for exactly 1 coin.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Loca;
using Lornevel.Story;

public class UGUIHUDCoins : MonoBehaviour
{
	/// <summary>
	/// Both colours start at alpha 0 because AnimTransactionAmount fades the delta label in from
	/// this value.
	/// </summary>
	static readonly Color NegTransaction = new Color(0.843f, 0.157f, 0.129f, 0f);
	static readonly Color PosTransaction = new Color(0.957f, 0.898f, 0.455f, 0f);

	static readonly string CoinsLocalesKey = "Coins";
	static readonly string CoinLocalesKey = "Coin";

	/// <summary>
	/// Divides the change so the count-up takes about 60 frames; changes under 60 step by 1
	/// instead.
	/// </summary>
	static readonly int coinCounterFraction = 60;
	static readonly float transactionMoveAnimTime = 0.6f;
	static readonly float transactionAlphaAnimSpeed = 20f;
	static readonly float transactionAnimDistance = 48f;

	public Text coinsLabel;
	public Text coinTransactionLabel;
	public RectTransform transactionAnimOrigin;

	private Color workingColor; 

	void Awake()
	{
		Messenger.AddListener(Messages.ProfileLoaded, OnProfileLoaded);
		Messenger.AddListener<CoinMessageArgs>(Messages.CoinsUpdated, OnCoinsUpdated);
		SetCoinsLabel(ProfileMan.HasProfile ? MonoSingleton<ProfileMan>.Instance.Profile.NbCoins : 0);
	}

    public void HideTransactionAnim() { coinTransactionLabel.color = Color.clear; }

    public void SetCoinsLabel(int nbCoins)
	{
		if (ProfileMan.HasProfile)
			coinsLabel.text = string.Format("{0} {1}", nbCoins, nbCoins == 1 ? TextLocalization.Get(CoinLocalesKey) : TextLocalization.Get(CoinsLocalesKey));
	}

	#region Handlers
	private void OnProfileLoaded() { SetCoinsLabel(MonoSingleton<ProfileMan>.Instance.Profile.NbCoins); }
	private void OnLocalize()
	{
		if (ProfileMan.HasProfile)
			SetCoinsLabel(MonoSingleton<ProfileMan>.Instance.Profile.NbCoins);
	}

	private void OnCoinsUpdated(CoinMessageArgs args)
	{
		// Equal counts, or an inactive object (where StartCoroutine cannot run), skip the
		// animation and just set the final label.
		if (args.NbCoins != args.NbPreviousCoins && gameObject.activeInHierarchy)
			StartCoroutine(AnimCashChanged(args.NbCoins, args.NbPreviousCoins));
		else
			SetCoinsLabel(args.NbCoins);
	}
	#endregion

	#region Cash anim
	private IEnumerator AnimCashChanged(int currentValue, int previousValue)
	{
		// The counter and delta coroutines run on the label components rather than on this one, so
		// they are stopped there. Together with stopping the tween, this cancels a previous
		// animation before the new pair starts one frame later.
		coinsLabel.StopAllCoroutines();
		coinTransactionLabel.StopAllCoroutines();
		iTween.Stop(coinTransactionLabel.gameObject);

		yield return null;
		coinsLabel.StartCoroutine(AnimCoinsLabel(previousValue, currentValue));
		coinTransactionLabel.StartCoroutine(AnimTransactionAmount(currentValue - previousValue));
	}

	private IEnumerator AnimCoinsLabel(int previousCoins, int currentCoins)
	{
		int displayedValue = previousCoins;
		bool subtract = currentCoins < previousCoins;
		// For example, going from 100 to 340 gives 240/60, a step of 4. Going from 100 to 130
		// gives 30/60, which is 0 and is clamped to 1.
		int coinCounterStep = Mathf.Max(Mathf.Abs(currentCoins - previousCoins) / coinCounterFraction, 1);

		// With steps larger than 1, the last increment can pass the target, so the closing
		// SetCoinsLabel call writes the exact total.
		while ((subtract && displayedValue >= currentCoins) || (!subtract && displayedValue < currentCoins))
		{
			displayedValue += (subtract ? -coinCounterStep : coinCounterStep);
			SetCoinsLabel(displayedValue);
			yield return null;
		}

		SetCoinsLabel(currentCoins);
	}

	private IEnumerator AnimTransactionAmount(int value)
	{
		workingColor = value < 0 ? NegTransaction : PosTransaction;
		// For example, -25 is shown as "- 25" and 10 as "+ 10".
		coinTransactionLabel.text = string.Format("{0} {1}", value < 0 ? "-" : "+", Mathf.Abs(value));

		// With no origin assigned, the delta label fades in place without moving.
		if(transactionAnimOrigin != null)
		{
			coinTransactionLabel.transform.position = transactionAnimOrigin.position;
			iTween.MoveTo(coinTransactionLabel.gameObject, iTween.Hash(
				iTweenX.position, transactionAnimOrigin.position + Vector3.up * transactionAnimDistance,
				iTweenX.islocal, false,
				iTweenX.time, transactionMoveAnimTime,
				iTweenX.easeType, iTween.EaseType.linear
			));
		}

		// FloatUpdate eases alpha toward its target each frame without landing on it exactly, so
		// the fade-in ends at 0.99 and the fade-out ends at 0.11. The colour is then set to clear.
		while (coinTransactionLabel.color.a < .99)
		{
			workingColor.a = iTween.FloatUpdate(workingColor.a, 1f, transactionAlphaAnimSpeed * .5f);
			coinTransactionLabel.color = workingColor;
			yield return null;
		}

		while (coinTransactionLabel.color.a > .11)
		{
			workingColor.a = iTween.FloatUpdate(workingColor.a, 0, transactionAlphaAnimSpeed * .5f);
			coinTransactionLabel.color = workingColor;
			yield return null;
		}

		coinTransactionLabel.color = Color.clear;
	}
	#endregion
}
