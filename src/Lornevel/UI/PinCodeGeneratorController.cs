using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Lornevel.Story;
using Lornevel.Networking;

namespace Lornevel.UI {

	public class PinCodeGeneratorController : UGUIBasePanelController
	{
		/// <summary>
		/// Message key which is broadcasted whenever a part of the pin code combination is changed.
		/// </summary>
		public const string PinCodeCombinationChanged = "The pin code combination has been changed.";

		/// <summary>
		/// The state property name of the pin symbol actor representing the index of the symbol.
		/// </summary>
		public static readonly string SymbolIndexProperty = "symbolindex";

		/// <summary>
		/// The state property name of the pin number actor representing the pin number.
		/// </summary>
		public static readonly string NumberIndexProperty = "number";

		/// <summary>
		/// The state property name of the pin letter actor representing the letter.
		/// </summary>
		public static readonly string LetterIndexProperty = "letter";

		/// <summary>
		/// The delay added to each indicator clip, after the previous indicator has been initialized for the first time.
		/// This gives the impression the panel is being initialized.
		/// </summary>
		private static readonly float IndicatorInitializationDelay = 0.25f;

		/// <summary>
		/// The amount of time the default color of the pin flashes to the new color.
		/// </summary>
		private static readonly float pinPreviewLightupTime = 0.5f;

		/// <summary>
		/// The amount of time the pin preview is animating during the final effect.
		/// </summary>
		private static readonly float finalEffectTime = 1f;

		/// <summary>
		/// The amount of units the panel jiggles down during conformation time.
		/// </summary>
		private static readonly float conformationJiggleStrenght = 0.5f;

		/// <summary>
		/// The amount of time the panel jiggles below its default position during conformation time.
		/// </summary>
		private static readonly float conformationJiggleTime = .7f;

		/// <summary>
		/// The speed the pin rotates to the left and right during the final effect.
		/// </summary>
		private static readonly float finalEffectJiggleSpeed = 33f;

		/// <summary>
		/// The strength the pin rotates back and forth during the final effect.
		/// </summary>
		private static readonly float finalEffectJiggleStrength = 0.25f;

		/// <summary>
		/// The amount of seconds the red border flashes when you put the wrong item in the machine.
		/// </summary>
		private static readonly float WrongItemFlashTime = 1f;

		/// <summary>
		/// The pin components.
		/// </summary>
		private static readonly int[] PinComponents = new int[]{
			(int)ActorId.PinSymbolPicture,
			(int)ActorId.PincodeLetter,
			(int)ActorId.PincodeNumber
		};

		/// <summary>
		/// The mapping of color actors and the index of that color.
		/// </summary>
		private static readonly Dictionary<ActorId,int> ColorIndexMapping = new Dictionary<ActorId, int>{
			{ActorId.BucketBlue, 0},
			{ActorId.BucketBrown, 1},
			{ActorId.BucketGreen, 2},
			{ActorId.BucketOrange, 3},
			{ActorId.BucketPurple, 4},
			{ActorId.BucketRed, 5},
			{ActorId.BucketYellow, 6},
		};

		/// <summary>
		/// Reference to the pincode atlas.
		/// </summary>
		public PinCodeAtlas pincodeAtlas;

		/// <summary>
		/// Image container for the character's profile picture.
		/// </summary>
		public Image profileTexture;

		/// <summary>
		/// Reference to the red background image.
		/// </summary>
		public Image redIndicatorBackground;

		/// <summary>
		/// The default profile picture for male characters.
		/// </summary>
		public Texture2D defaultMaleProfileTexture;

		/// <summary>
		/// The default profile picture for female characters.
		/// </summary>
		public Texture2D defaultFemaleProfileTexture;

		/// <summary>
		/// Reference to the symbol indicator.
		/// </summary>
		public PinMachineIndicator symbolIndicator;

		/// <summary>
		/// Reference to the color indicator.
		/// </summary>
		public PinMachineIndicator colorIndicator;

		/// <summary>
		/// Reference to the number indicator.
		/// </summary>
		public PinMachineIndicator numberIndicator;

		/// <summary>
		/// Reference to the letter indicator.
		/// </summary>
		public PinMachineIndicator letterIndicator;

		/// <summary>
		/// Tha close button game object.
		/// </summary>
		public GameObject closeButton;

		/// <summary>
		/// The use button game object.
		/// </summary>
		public GameObject useIcon;

		/// <summary>
		/// The conformation panel.
		/// </summary>
		public GameObject conformationPanel;

		/// <summary>
		/// Thea red OK button game object.
		/// </summary>
		public GameObject confirmButtonRed;

		/// <summary>
		/// The green OK button game object.
		/// </summary>
		public GameObject confirmButtonGreen;

		/// <summary>
		/// Reference to the pin prototype.
		/// </summary>
		public PinCodeGeneratedCard pinObjectPrototype;

		/// <summary>
		/// Reference to the final pin position.
		/// </summary>
		public Transform finalPinPosition;

		/// <summary>
		/// Array containing game objects object to hide when the pin is spawned.
		/// </summary>
		public GameObject[] pinColliders;

		/// <summary>
		/// Reference to the congrats text component.
		/// </summary>
		public Text congratsText;

		/// <summary>
		/// Reference to the username text component.
		/// </summary>
		public Text[] usernameText;

		/// <summary>
		/// Audio clip played when the OK button is pressed
		/// </summary>
		public AudioClip buzzerClip;

		/// <summary>
		/// The volume of the buzzer clip.
		/// </summary>
		[Range(0, 1)]
		public float buzzerVolume;

		/// <summary>
		/// Audio clip played when you put a wrong item in the machine.
		/// </summary>
		public AudioClip wrongItemClip;

		/// <summary>
		/// The volume of the wrong item clip.
		/// </summary>
		[Range(0, 1)]
		public float wrongItemVolume;

		/// <summary>
		/// Audio clip played when you put the correct items in the machine.
		/// </summary>
		public AudioClip previewCreateClip;

		/// <summary>
		/// The volume of the preview create clip.
		/// </summary>
		[Range(0, 1)]
		public float previewCreateVolume;

		/// <summary>
		/// Reference to the whole messages the system will speak in the player's mind when clicking on the portrait.
		/// </summary>
		public string[] portraitComments;

		/// <summary>
		/// Audio clip played when you click the OK button and are asked for conformation.
		/// </summary>
		public AudioClip conformationClip;

		/// <summary>
		/// The volume of the conformation clip.
		/// </summary>
		[Range(0, 1)]
		public float conformationVolume;

		/// <summary>
		/// The one liner the player will speak when the final pin is made.
		/// </summary>
		public string pinMadeComment;

		/// <summary>
		/// Audio clip played when the player approves the final pin.
		/// </summary>
		public AudioClip finalPinClip;

		/// <summary>
		/// The volume of the final pin clip.
		/// </summary>
		[Range(0, 1)]
		public float finalPinVolume;

		/// <summary>
		/// Reference to the first voice files in the conformation panel.
		/// </summary>
		public LocalizedAudioClip conformationA;

		/// <summary>
		/// Reference to the second voice file in the conformation panel.
		/// </summary>
		public LocalizedAudioClip conformationB;

		/// <summary>
		/// Reference to the third voice file in the conformation panel.
		/// </summary>
		public LocalizedAudioClip conformationC;

		/// <summary>
		/// The volume of the conformation voice clips.
		/// </summary>
		[Range(0, 1)]
		public float conformationVoiceVolume;

		/// <summary>
		/// The delay before reprinting the pin preview when a preview already exists.
		/// </summary>
		public float SpawnReprintDelay = 1f;

		private PinCodeGeneratedCard pinPreview;
		private Color tempColor = new Color(1, 1, 1, 0);
		private Vector3 conformationDefaultPosition;
		private AudioSource effectSource;
		private AudioSource voiceSource;
		private Playlist<string> portraitCommentPlaylist;
		private Coroutine animateWrongItemRoutine;
		private Coroutine conformationVoiceRoutine;
		private bool animatingFinalPin;
	
		public override bool CanBeClosedWithEsc {
			get {
				// Escape may close the panel only while neither the confirmation panel is open nor
				// the final pin animation runs; Update handles Escape itself in those two states.
				return !conformationPanel.activeSelf && !animatingFinalPin;
			}
		}

		public override bool BlurBackground {
			get {
				return true;
			}
		}

		public override bool DestroyOnClose {
			get {
				return true;
			}
		}

		public bool GaveCompletedPin {
			get;
			private set;
		}
		
		#region Initialization

		void Start ()
		{
			effectSource = gameObject.AddComponent<AudioSource>();
			voiceSource = gameObject.AddComponent<AudioSource>();
			
			portraitCommentPlaylist = new Playlist<string>(portraitComments);

			conformationDefaultPosition = conformationPanel.transform.position;

			ShowConformation(false);
			confirmButtonRed.SetActive (true);
			confirmButtonGreen.SetActive (false);
			
			var game = MonoSingleton<GameController>.Instance;
			game.ProfilePicture.LoadIntoImage(profileTexture);
			
			StartCoroutine(SetUsername());
			StartCoroutine(SetIndicators());
		}

		#endregion
		
		#region Update cycle

		void Update ()
		{
			if (animatingFinalPin) {
				// Sways the preview around the Z axis by at most finalEffectJiggleStrength
				// degrees; with speed 33 one full sway takes about 2π/33 ≈ 0.19 seconds.
				pinPreview.transform.rotation = Quaternion.Euler (0, 0, Mathf.Sin (Time.time * finalEffectJiggleSpeed) * finalEffectJiggleStrength);
			}

			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (conformationPanel.activeSelf)
				{
					// Escape during confirmation acts like "No" rather than closing the panel.
					this.OnConformationNoClicked();
				}
				else if (animatingFinalPin)
				{
					// Escape during the final animation still hands over the pin, because
					// OnPinPreviewClicked completes the quest before closing.
					this.OnPinPreviewClicked();
				}
			}
		}

		#endregion
		
		#region Logic

		/// <summary>
		/// Called when an item is dragged into one of the four machine parts.
		/// </summary>
		/// <param name="item">The picked item.</param>
		private void OnItemPicked(Actor item)
		{
			var profile = MonoSingleton<ProfileMan>.Instance.Profile;
			
			var request = new StateSaveRequest();
			
			if (item.ActorId == ActorId.PinSymbolPicture)
			{
				var index = (int) item.State.GetNumber (SymbolIndexProperty);

				profile.UpdatePinSymbol(index);

				var questMan = GameController.Story.QuestMan;
				questMan.CompleteCondition(QuestId.VA3_FindSymbol,
					QuestConditions.VA3_FindSymbol.FoundSymbol, request);

				// UpdateFinalOkButton reads quest completion, so it must run after the save
				// request has completed the condition, not straight after CompleteCondition.
				request.AddCallback((result) => this.UpdateFinalOkButton());

				symbolIndicator.UpdateSprite (pincodeAtlas.GetSymbol (index));
			}
			else if (item.ActorId == ActorId.PincodeNumber)
			{
				var index = (int) item.State.GetNumber (NumberIndexProperty);

				profile.UpdatePinNumber(index);

				var questMan = GameController.Story.QuestMan;
				questMan.CompleteCondition(QuestId.VA3_GetNumber,
					QuestConditions.VA3_GetNumber.GotNumber, request);
				
				request.AddCallback((result) => this.UpdateFinalOkButton());

				numberIndicator.UpdateText(index.ToString());
			}
			else if (item.ActorId == ActorId.PincodeLetter)
			{
				var index = item.State.GetString (LetterIndexProperty);

				profile.UpdatePinLetter(index);

				var questMan = GameController.Story.QuestMan;
				questMan.CompleteCondition(QuestId.VA3_GetLetter,
					QuestConditions.VA3_GetLetter.GotLetter, request);
				
				request.AddCallback((result) => this.UpdateFinalOkButton());

				letterIndicator.UpdateText(index);
			}
			else
			{
				// Any item that is not symbol, number or letter is assumed to be a colour bucket;
				// an actor missing from ColorIndexMapping makes the indexer throw
				// KeyNotFoundException.
				var index = ColorIndexMapping [item.ActorId];

				profile.UpdatePinColor(index);

				var questMan = GameController.Story.QuestMan;

				questMan.CompleteCondition(QuestId.VA3_ChooseColor,
					QuestConditions.VA3_ChooseColor.GotColor, request);

				request.AddCallback((result) => this.UpdateFinalOkButton());

				colorIndicator.UpdateSprite (pincodeAtlas.GetColor (index));
			}

			// Execute runs after the branch so every piece shares one request; the callbacks added
			// above fire from it.
			request.Execute();
		
			// Broadcast happens immediately, before the save callback, so listeners may see the
			// profile updated ahead of the quest state.
			Messenger.Broadcast(PinCodeCombinationChanged);
		}

		/// <summary>
		/// Sets the indicators when they are generated initially.
		/// </summary>
		private IEnumerator SetIndicators()
		{
			var questMan = GameController.Story.QuestMan;
			var profile = MonoSingleton<ProfileMan>.Instance.Profile;
			
			// tempColor starts with alpha 0, so the congrats text and red background begin fully
			// transparent.
			congratsText.color = tempColor;
			redIndicatorBackground.color = tempColor;

			var wait = new WaitForSeconds(IndicatorInitializationDelay);
			
			// Each completed part waits another 0.25 s before the next, so with all four set the
			// indicators appear at 0.25, 0.5, 0.75 and 1.0 s.
			yield return wait;
			
			if (questMan.IsCompleted(QuestId.VA3_FindSymbol))
			{
				symbolIndicator.UpdateSprite(pincodeAtlas.GetSymbol (profile.PinCodeSymbolIndex));

				yield return wait;
			}
			
			if (questMan.IsCompleted(QuestId.VA3_GetNumber))
			{
				numberIndicator.UpdateText(profile.PinCodeNumber.ToString());
				
				yield return wait;
			}

			if (questMan.IsCompleted(QuestId.VA3_ChooseColor))
			{
				colorIndicator.UpdateSprite(pincodeAtlas.GetColor (profile.PinCodeColorIndex));
				
				yield return wait;
			}
			
			if (questMan.IsCompleted(QuestId.VA3_GetLetter))
			{
				letterIndicator.UpdateText(profile.PinCodeLetter);
			}

			// If all four quests are already completed on open, this also prints the preview
			// straight away.
			UpdateFinalOkButton();
		}

		private IEnumerator HideIndicators()
		{
			var wait = new WaitForSeconds(IndicatorInitializationDelay);

			symbolIndicator.Hide ();
			
			yield return wait;
			
			numberIndicator.Hide ();
			
			yield return wait;
			
			colorIndicator.Hide ();
			
			yield return wait;

			letterIndicator.Hide ();
		}
		
		/// <summary>
		/// Sets the username onto the UI.
		/// Waits until the profile is initialized.
		/// </summary>
		private IEnumerator SetUsername()
		{
			// Polled once per frame; the username texts stay unchanged until a profile exists.
			while (!ProfileMan.HasProfile)
			{
				yield return null;
			}

			foreach (var text in this.usernameText)
			{
				text.text = MonoSingleton<ProfileMan>.Instance.Profile.Username;
			}
		}

		#endregion
		
		#region Indicating the wrong item

		/// <summary>
		/// Called when the given item does not correspond with the desired item.
		/// Flashes the background image.
		/// </summary>
		private void IndicateWrongItem()
		{
			effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.wrongItemVolume;
			effectSource.clip = wrongItemClip;
			effectSource.loop = false;
			effectSource.pitch = 0.9f + UnityEngine.Random.value * 0.2f;
			effectSource.Play();

			// Restarting the flash stops the previous coroutine, but any iTween already started by
			// it keeps running alongside the new one.
			if (animateWrongItemRoutine != null)
			{
				StopCoroutine(animateWrongItemRoutine);
			}
			
			animateWrongItemRoutine = StartCoroutine(this.AnimateWrongItem());
		}

		private IEnumerator AnimateWrongItem()
		{
			// The flash runs in two halves of WrongItemFlashTime: fade in with a bounce over 0.5
			// s, then fade out over 0.5 s.
			redIndicatorBackground.color = Color.clear;

			iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 0f, iTweenX.to, 1f, iTweenX.time, WrongItemFlashTime*0.5f,
				iTweenX.easeType, iTween.EaseType.easeOutBounce,
				iTweenX.onUpdate, "IndicateWrongItemUpdate"));

			yield return new WaitForSeconds(WrongItemFlashTime*0.5f);

			iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 1f, iTweenX.to, 0f, iTweenX.time, WrongItemFlashTime*0.5f,
				iTweenX.easeType, iTween.EaseType.easeOutQuad,
				iTweenX.onUpdate, "IndicateWrongItemUpdate"));
		}

		private void IndicateWrongItemUpdate(float amount)
		{
			// Shares tempColor with CongratsTextUpdate; both write only the alpha, so its RGB must
			// stay white.
			tempColor.a = amount;
			this.redIndicatorBackground.color = tempColor;
		}

		#endregion

		/// <summary>
		/// Updates the final OK button based on all pin code conditions are fulfilled.
		/// </summary>
		private void UpdateFinalOkButton()
		{
			var conditions = new[]{
				QuestId.VA3_FindSymbol,
				QuestId.VA3_GetNumber,
				QuestId.VA3_GetLetter,
				QuestId.VA3_ChooseColor
			};

			var allFulfilled = conditions.All(q => GameController.Story.QuestMan.IsCompleted(q));
			
			confirmButtonGreen.SetActive (allFulfilled);
			confirmButtonRed.SetActive (!allFulfilled);

			//If it is fulfilled, print a preview of the pin.
			if (allFulfilled)
			{
				// Every completed save with all four parts set reprints the preview, so changing a
				// piece after completion replaces the existing pin.
				this.StartCoroutine(this.DoPrintPreview());
			}
		}

		/// <summary>
		/// Shows or hides the use and close icon
		/// </summary>
		/// <param name="show">If set to <c>true</c> show.</param>
		private void ShowUseAndClose(bool show)
		{
			closeButton.SetActive (show);
			useIcon.SetActive (show);
		}

		/// <summary>
		/// Shows or hides the conformation panel.
		/// </summary>
		/// <param name="show"><c>true</c> if should be shown, <c>false</c> it should be hidden.</param>
		private void ShowConformation(bool show)
		{
			ShowUseAndClose (!show);
			conformationPanel.SetActive (show);

			// Any pending voice sequence is stopped on both show and hide, so cancelling silences
			// the queued lines; a clip already playing on voiceSource is not stopped.
			if (conformationVoiceRoutine != null)
			{
				StopCoroutine(conformationVoiceRoutine);
			}

			if (!show)
				return;
			
			effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.previewCreateVolume;
			effectSource.clip = conformationClip;
			effectSource.loop = false;
			effectSource.pitch = 1;
			effectSource.Play();
						
			// MoveFrom starts the panel 0.5 units below its stored position and springs it back
			// over 0.7 s.
			iTween.MoveFrom(conformationPanel, iTween.Hash(iTweenX.position, conformationDefaultPosition - Vector3.up * conformationJiggleStrenght, iTweenX.time, conformationJiggleTime, iTweenX.easeType, iTween.EaseType.easeOutElastic));

			conformationVoiceRoutine = StartCoroutine(this.PlayConformationVoice());
		}

		/// <summary>
		/// Plays the conformation voice.
		/// </summary>
		/// <returns>The routine.</returns>
		private IEnumerator PlayConformationVoice()
		{
			// Voice lines wait for the confirmation effect clip to finish, then each following
			// line waits for the previous clip plus 0.1 s.
			yield return new WaitForSeconds (conformationClip.length);
			
			voiceSource.volume = MonoSingleton<GameController>.Instance.VoicesVolume * this.conformationVoiceVolume;
			voiceSource.clip = this.conformationA.Clip;
			voiceSource.Play ();

			//Wait for the first clip to finish plus some delay and speak the second clip
			yield return new WaitForSeconds (conformationA.Clip.length + 0.1f);
			voiceSource.clip = this.conformationB.Clip;
			voiceSource.Play ();

			//Play the third clip, after the previous clip has finished, plus some delay
			yield return new WaitForSeconds (conformationB.Clip.length + 0.1f);
			voiceSource.clip = this.conformationC.Clip;
			voiceSource.Play ();
		}

		/// <summary>
		/// Prints a preview of the pin
		/// </summary>
		private IEnumerator DoPrintPreview()
		{
			var profile = MonoSingleton<ProfileMan>.Instance.Profile;
			
			//If it is already generated (partly), remove the pin
			if (this.pinPreview != null)
			{
				// The old preview explodes first and the new one appears SpawnReprintDelay seconds
				// later (1 s by default).
				this.pinPreview.Explode();
				
				yield return new WaitForSeconds(SpawnReprintDelay);
			}
			
			effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.previewCreateVolume;
			effectSource.clip = previewCreateClip;
			effectSource.loop = false;
			effectSource.pitch = 0.9f + UnityEngine.Random.value * 0.2f;
			effectSource.Play();
			
			//Generate a copy, but hidden
			this.pinPreview = Instantiate (this.pinObjectPrototype);

			this.pinPreview.SetPin(
				this.pincodeAtlas.GetSymbol (profile.PinCodeSymbolIndex),
				this.pincodeAtlas.GetColor (profile.PinCodeColorIndex),
				profile.PinCodeNumber,
				profile.PinCodeLetter
			);
			
			// The clone copies the prototype's parent and local placement so it spawns where the
			// prototype sits in the machine.
			var prototype = this.pinObjectPrototype.transform;
			var clone = this.pinPreview.transform;

			//Set the pin preview clone to have enter the machine at a random angle
			float maxRotation = 15;
			
			clone.SetParent(prototype.parent);
			clone.localPosition = prototype.localPosition;
			clone.localScale = prototype.localScale;
			// Random Z angle in the range -15 to +15 degrees: -15 + 30 × Random.value.
			clone.rotation = Quaternion.Euler(Vector3.forward * (-maxRotation + maxRotation*2f*UnityEngine.Random.value));

			// Activated explicitly, so the prototype may be kept inactive in the scene.
			this.pinPreview.gameObject.SetActive (true);
		}
		
		#region Final OK button
		
		private void CompleteFinalPinStep()
		{
			// Set first so Update starts the sway and Escape or a click now hand over the pin.
			this.animatingFinalPin = true;
			StartCoroutine (HideIndicators ());
			// ShowConformation(false) re-enables use and close; the next call hides them again, so
			// this order matters.
			ShowConformation(false);
			ShowUseAndClose(false);
			confirmButtonRed.SetActive (false);
			confirmButtonGreen.SetActive (false);
			
			effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.finalPinVolume;
			effectSource.clip = finalPinClip;
			effectSource.loop = false;
			effectSource.pitch = 1f;
			effectSource.Play();

			PlayerOneliners.SpeakOneliner (pinMadeComment);

			foreach (var coll in pinColliders)
			{
				coll.SetActive (false);
			}
			// Physics parts are removed so iTween can move the preview to finalPinPosition without
			// interference.
			pinPreview.DestroyRigidComponents ();

			pinPreview.gameObject.AddComponent<ActorHighlight>();
			
			iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 0.5f, iTweenX.to, 1f, iTweenX.time, pinPreviewLightupTime,
				iTweenX.easeType, iTween.EaseType.easeOutBounce,
				iTweenX.onUpdate, "PreviewLightupUpdate"));
			iTween.MoveTo (this.pinPreview.gameObject, iTween.Hash(iTweenX.position, finalPinPosition.position, iTweenX.time, finalEffectTime,
				iTweenX.easeType, iTween.EaseType.easeOutBounce));
			iTween.ValueTo(gameObject, iTween.Hash(iTweenX.from, 0f, iTweenX.to, 1f, iTweenX.time, finalEffectTime,
				iTweenX.easeType, iTween.EaseType.easeOutCubic,
				iTweenX.onUpdate, "CongratsTextUpdate"));
		}
		
		#endregion
		
		#region Gradual update methods

		/// <summary>
		/// Updates the brightness of the pin preview.
		/// </summary>
		/// <param name="brightness">Brightness.</param>
		private void PreviewLightupUpdate(float brightness)
		{
			this.pinPreview.SetScreenBrightness (brightness);
		}

		/// <summary>
		/// Updates the brightness of the congratulation text.
		/// </summary>
		/// <param name="amount">Brightness.</param>
		private void CongratsTextUpdate(float amount)
		{
			tempColor.a = amount;
			this.congratsText.color = tempColor;
		}

		#endregion
		
		#region UI interaction

		/// <summary>
		/// Called when the use button is clicked.
		/// </summary>
		public void UseIndicatorClicked()
		{
			// The accepted IDs are the three pin parts plus all seven colour buckets.
			var acceptedItems = PinComponents.Concat(ColorIndexMapping.Keys.Select (actorId => (int)actorId)).ToArray ();

			this.ShowUseAndClose(false);
			MonoSingleton<UIController>.Instance.OpenPanel ("InventoryPanel", new InventoryPanelParams (acceptedItems, false),
				panel => {
					// Runs whenever the inventory closes, so use and close reappear even if
					// nothing was picked.
					this.ShowUseAndClose(true);
					var inventory = panel as UGUIInventoryController;

					if (inventory.PickedItem == null)
						return;

					// Items outside the accepted list play the wrong-item sound and flash instead
					// of being stored.
					if (acceptedItems.Contains (inventory.PickedItem.State.ObjectId)) {
						OnItemPicked (inventory.PickedItem);
					} else {
						IndicateWrongItem();
					}
				});
		}
		
		/// <summary>
		/// Callback for when the red OK button is pressed.
		/// </summary>
		public void OnOkRedPressed()
		{
			this.effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.buzzerVolume;
			this.effectSource.clip = buzzerClip;
			// The buzzer loops while the red button is held; OnOkRedReleased stops it.
			this.effectSource.loop = true;
			this.effectSource.Play();
		}
		
		/// <summary>
		/// Callback for when the red OK button is released.
		/// </summary>
		public void OnOkRedReleased()
		{
			this.effectSource.Stop();
		}
		
		/// <summary>
		/// Callback for when OK button is clicked on indicating which methods are fulfilled.
		/// </summary>
		public void OnOkButtonClicked()
		{
			this.ShowConformation(true);
		}

		/// <summary>
		/// Used to cancel the extra conformation.
		/// </summary>
		public void OnConformationNoClicked()
		{
			this.ShowConformation(false);
		}
		
		/// <summary>
		/// Gets callback for when actually pressing OK.
		/// </summary>
		public void OnConformationYesClicked()
		{
			this.CompleteFinalPinStep();
		}

		/// <summary>
		/// Callback for when the profile picture is clicked.
		/// </summary>
		public void OnProfilePictureClicked()
		{
			PlayerOneliners.SpeakOneliner(portraitCommentPlaylist.Next ());
		}
		
		/// <summary>
		/// Callback for when the pin is clicked, but only during the final part of the game (i.e. when the pin can be taken out).
		/// </summary>
		public void OnPinPreviewClicked()
		{
			// The pin can only be taken during the final animation, after confirmation.
			if (!this.animatingFinalPin)
				return;

			this.GaveCompletedPin = true;
			
			var request = new StateSaveRequest ();
			var pinActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PinCodeTablet);

			pinActor.AddToBackPack (request);
			
			var questMan = GameController.Story.QuestMan;
			questMan.CompleteCondition (QuestId.VA3_GetOwnPincode, QuestConditions.VA3_GetOwnPincode.GotOwnPincode, request);
			
			// Completes the quest condition and backpack change in one save request, then closes
			// the panel.
			Actions.PressedButtonAction("CollectedPincode");

			request.Execute ();
			
			this.OnExitClicked ();
		}
		
		#endregion
	}
}
