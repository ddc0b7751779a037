/*
 * Runs the character customisation screen, where the player tries on clothing, hair and colours,
 * buys items that are for sale, switches avatar gender and leaves with a saved avatar and a new
 * profile picture. Awake looks up the 3D scene objects and records the current outfit in
 * lastOwnedConfig; category clicks open the part picker or the colour picker, and picker callbacks
 * apply parts to the player's PlayerGenerator. Trying on an unpurchased part keeps it in
 * lastChosenPartToBuy, and lastOwnedConfig remembers the non-pending slots so the try-on can be
 * reverted on cancel, category change, gender change or exit. Purchases and uploads run as
 * coroutines that hold the UI busy until the player model reports that loading is done. Leaving
 * reverts any unbought try-ons, saves the avatar data to the profile, renders and uploads a
 * picture, and then destroys the panel.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using Lornevel;
using Lornevel.UI;
using Lornevel.Networking;
using Lornevel.Loca;

public class UGUICustomisationPanelController : UGUIBasePanelController
{
	public UGUIToggleButton genderButton;

	public UGUICustomisationCatagoryButton[] catagoryButtons;

	public GameObject catagoryButtonGrid;

	public GameObject[] slideButtons;

	public GameObject colorPicker;

	public GameObject closeButton;

	public GameObject purchaseOptionControl;

	public GameObject confirmPurchasePrompt;

	public GameObject confirmPurchaseCoin;

	public UnityEngine.UI.Text[] purchasePriceLabels;

	public GameObject insufficientFundsPanels;

	public GameObject noItemsPanel;

	public Text fundsLabel;
	
	public AudioClip purchaseSound;
	
	public AudioClip genderChangeBegin;

	public AudioClip genderChangeLoop;

	public AudioClip genderChangeEnd;

	public AudioClip[] changeClothSounds;

	public AudioClip[] changeColorSounds;
	
	/// <summary>
	/// Each category constant must equal the GameObject name of its button, because
	/// OnCatagoryClicked and ToggleCatagoryButtons match buttons by name.
	/// </summary>
	private static readonly string dressCatagoryName = "01_DressButton";

	private static readonly string shirtCatagoryName = "02_ShirtButton";

	private static readonly string leggingCatagoryName = "03_LeggingsButton";

	private static readonly string pantsCatagoryName = "04_PantsButton";

	private static readonly string shoeCatagoryName = "05_ShoeButton";

	private static readonly string bagCatagoryName = "06_BagButton";

	private static readonly string hairCatagoryName = "07_HairButton";

	private static readonly string colorCatagoryName = "08_ColorButton";

	private static readonly string accesoiresCatagoryName = "09_AccesoiresButton";

	private static readonly string pictureCatagoryName = "10_PictureButton";

	private static readonly string avatarCameraName = "AvatarPictureCam";

	private static readonly string pictureLookTargetName = "PictureLookTarget";

	private static readonly string genderChangeParticlesPath = "GenderChangeParticles/small stars base";

	private static readonly string genderChangeFinishParticlesName = "explosion master";

	private static readonly string partPickerName = "PartPicker";

	private static readonly Vector3 catagoryButtonActivatedScale = new Vector3(1.2f, 1.2f, 1.2f);

	private static readonly float catagoryButtonScaleTime = 0.2f;

	private static readonly float cataogryButtonGridHideSpeed = 0.25f;

	private static readonly float defaultAutoRotateSpeed = 60f;

	private static readonly float genderChangeMinTime = 1f;

	private static readonly float genderChangeMaxRotateSpeed = 1200f;

	private static readonly float purchaseAnimationTime = 0.5f;

	private static readonly float purchaseCoinScale = 1.5f;

	private static readonly int profilePicWidth = 512;
	private static readonly int profilePicHeight = 512;
	private static readonly int profilePicDepth = 16;

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so the countdown between outfit compliments
	/// is drawn from 6 to 19 qualifying changes.
	/// </summary>
	private static readonly int minChangeForOneliner = 6;
	private static readonly int maxChangeForOneliner = 20;

	/// <summary>
	/// Filled by the PlayerCreator through a ref argument when the panel opens.
	/// </summary>
	private List<string> unlockedParts = new List<string>();

	private Camera avatarCamera;

	private Transform pictureLookTarget;

	private ParticleSystem genderChangeParticles;

	private ParticleSystem genderChangeFinishParticles;

	private UGUICustomisationPartPicker partPicker;

	private KeyRoomPlatformController platformController;

	private bool autoRotate;

	private float actualAutoRotateSpeed;

	private bool animatingGenderChange;

	private string selectedCatagory = string.Empty;

	/// <summary>
	/// Holds the opening time until LeaveDressRoom turns it into the time spent here.
	/// </summary>
	private float timeInDressRoom;

	private float catagoryButtonGridDefaultY;

	/// <summary>
	/// Zero doubles as "not read yet", so the grid's resting height is captured on the first call,
	/// which ShowCatagories makes before it starts any move tween.
	/// </summary>
	private float CatagoryGridY
	{
		get
		{
			if (catagoryButtonGridDefaultY == 0f)
			{
				catagoryButtonGridDefaultY = catagoryButtonGrid.transform.position.y;
			}
			return catagoryButtonGridDefaultY;
		}
	}

	/// <summary>
	/// While false, category clicks are ignored; ShowCatagories sets it together with the grid's
	/// visibility.
	/// </summary>
	private bool catagoryButtonGridEnabled = true;

	/// <summary>
	/// Countdown decremented by CheckForCommentOnClothes; a compliment is spoken when it reaches
	/// zero.
	/// </summary>
	private int changeTimesForOneliner;

	private RenderTexture screenshotRenderTexture;

	/// <summary>
	/// Outfit built only from parts the player owns or that are free, used to undo try-ons of
	/// unpurchased parts.
	/// </summary>
	private Dictionary<BodyParts, string> lastOwnedConfig;
	/// <summary>
	/// Unpurchased part currently tried on and offered for sale; null when nothing is pending.
	/// </summary>
	private CharacterPartDesc lastChosenPartToBuy;

    /// <summary>
    /// Falls back to 0 when nothing is pending or the pending part has already been bought.
    /// </summary>
    private int CurrentBuyPrice
    {
        get
        {
            return lastChosenPartToBuy != null && !lastChosenPartToBuy.Purchased ? lastChosenPartToBuy.Price : 0;
        }
    }

    public override bool DestroyOnClose
    {
        get
        {
            return true;
        }
    }

    public override bool CanBeClosedWithEsc
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Assumes a "3D GUI" object with all named children exists, and seeds lastOwnedConfig while no
    /// purchase is pending, so RevertToLastOwnedConfig and the per-slot branch of
    /// UpdateLastOwnedConfig have a dictionary to work with.
    /// </summary>
    protected override void Awake()
	{
		base.Awake();

		GameObject guiGo = GameObject.Find("3D GUI");
		avatarCamera = guiGo.transform.Find(avatarCameraName).GetComponent<Camera>();
		pictureLookTarget = guiGo.transform.Find(pictureLookTargetName).transform;
		genderChangeParticles = guiGo.transform.Find(genderChangeParticlesPath).GetComponent<ParticleSystem>();
		genderChangeFinishParticles = guiGo.transform.Find(genderChangeFinishParticlesName).GetComponent<ParticleSystem>();
		partPicker = guiGo.transform.Find(partPickerName).GetComponent<UGUICustomisationPartPicker>();



		partPicker.gameObject.SetActive(true);
		partPicker.SetMyController(this);

		UpdateLastOwnedConfig();
		SetupRenderTexture(profilePicWidth, profilePicHeight, profilePicDepth);
	}

	/// <summary>
	/// The ARGB32 format is requested only when the system supports it; otherwise the texture keeps
	/// the format it was constructed with.
	/// </summary>
	private void SetupRenderTexture(int screenshotWidth, int screenshotHeight, int screenshotDepth)
	{
		screenshotRenderTexture = new RenderTexture(screenshotWidth, screenshotHeight, screenshotDepth);
		if (SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32))
		{
			screenshotRenderTexture.format = RenderTextureFormat.ARGB32;
		}
		screenshotRenderTexture.isPowerOfTwo = false;
		screenshotRenderTexture.antiAliasing = 8;
		screenshotRenderTexture.depth = screenshotDepth;
		screenshotRenderTexture.Create();
	}

	/// <summary>
	/// Starts the auto-rotating preview, syncs the gender toggle and category buttons with the
	/// profile's avatar, and opens the shirt picker; without a profile only the rotation and
	/// screen-size handling run.
	/// </summary>
	private void Open()
	{
		timeInDressRoom = Time.time;
		autoRotate = true;
		actualAutoRotateSpeed = defaultAutoRotateSpeed;

		changeTimesForOneliner = UnityEngine.Random.Range(minChangeForOneliner, maxChangeForOneliner);

		if (ProfileMan.HasProfile) {
			bool isMale = ProfileMan.Instance.Profile.HasMaleAvatar;
			if (genderButton != null) {
				// The toggle is on for the female avatar, the reverse of isMale.
				genderButton.IsOn = !isMale;
			}

			SetButtonsForGender(isMale);

			GameController.Instance.PlayerCreator.UpdateUnlockedParts(ref unlockedParts);

			StartWithTShirtPicker();
		}

		OnScreenSizeChanged();
	}

	private void StopParticleSystem(ParticleSystem particles)
	{
		particles.Stop();
		particles.gameObject.SetActive(false);
	}

	private void StartWithTShirtPicker()
	{
		selectedCatagory = shirtCatagoryName;
		ToggleCatagoryButtons(selectedCatagory);

		ActivateItemPicker(DisplaySlots.Shirt);
	}

	private void ReceivePlatformController(KeyRoomPlatformController platformControl)
	{
		platformController = platformControl;
	}

	public void LeaveDressRoom()
	{
		LeaveDressRoom(true);
	}

	/// <summary>
	/// Example: opening at 100 s and leaving at 160 s reports 60 s. The close button is hidden at
	/// once so exit cannot be started twice while DoExit runs.
	/// </summary>
	private void LeaveDressRoom(bool goUp)
	{
		timeInDressRoom = Time.time - timeInDressRoom;
		Actions.ChangedAvatarAction(timeInDressRoom);

		closeButton.SetActive(false);
		StartCoroutine(DoExit(goUp));
	}

	/// <summary>
	/// The order matters: unconfirmed try-ons are reverted before ConfirmAvatar so only owned parts
	/// are saved, and the picture is taken after saving so it shows the saved outfit.
	/// </summary>
	private IEnumerator DoExit(bool goUp)
	{
		// Cleared before the preview component is destroyed, otherwise Update would add it again
		// on the next frame.
		autoRotate = false;

		// remove rotatation
		if (GameController.Instance.Player.gameObject.GetComponent<UGUIPlayerRotatingPreview>() != null)
		{
			Destroy(GameController.Instance.Player.gameObject.GetComponent<UGUIPlayerRotatingPreview>());
		}
		UIController.Instance.BlockAllMouseInput(true);

		// remove any articles in the backpack
		GameController.Story.BackPack.RemoveClothesFromBackpack();

		// revert to the last owner config (do not save the unconfirmed ones)
		RevertToLastOwnedConfig();

		StopParticleSystem(genderChangeParticles);
		StopParticleSystem(genderChangeFinishParticles);

		// save new config
		ConfirmAvatar();

		// refresh profile picture
		yield return StartCoroutine(TakeProfilePicture());

		// Releases a busy state left by the picker so the UI is not stuck once the panel is gone.
		if (partPicker.IsBusy)
		{
			UIController.Instance.SetBusy(false);
		}

		// start the rising platform
		if (goUp)
		{
			if (platformController != null)
			{
				platformController.GoUp();
			}
			else
			{
				Debug.LogWarning("No platfromcontroller attached to the CustomisationPanelController; Cannot activate the platform upon exit.");
			}
		}

		// disable the user interface
		partPicker.gameObject.SetActive(false);
		UIController.Instance.DestroyPanel(this.gameObject.name);
		UIController.Instance.BlockAllMouseInput(false);
	}

	/// <summary>
	/// Writes both genders' configs into one JSON object, with keys formed as "male_" or "female_"
	/// plus the lowercased slot name, so a slot named X gives male_x and female_x, plus the active
	/// gender under "gender".
	/// </summary>
	public void ConfirmAvatar()
	{
		JSONObject data = new JSONObject();

		PlayerGenerator creator = GameController.Instance.PlayerCreator;
		if (creator != null)
		{
			string gender = creator.IsMale ? "male" : "female";

			foreach (BodyParts slot in System.Enum.GetValues(typeof(BodyParts)))
			{
				string typeAsString = slot.ToString().ToLower();
				data.Add("male_" + typeAsString, creator.GetMaleConfig(slot));
				data.Add("female_" + typeAsString, creator.GetFemaleConfig(slot));
			}

			data.Add("gender", gender);

			// send data to profile
			ProfileMan.Instance.Profile.SetAvatarData(data);

			// reset profile player gameobject to make sure there is a new profile
			GameController.Instance.UnloadProfilePicture();
		}
	}

	/// <summary>
	/// Reverting first drops any unpurchased try-on before the other gender's model is loaded.
	/// </summary>
	public void OnGenderClicked()
	{
        RevertToLastOwnedConfig();
        StartCoroutine(ChangeGender());
	}

	/// <summary>
	/// Blocks the UI and hides the picker, spins the model up with particles while the intro clip
	/// plays, swaps gender, waits for loading, then restores the normal spin, refreshes
	/// lastOwnedConfig for the new model and reopens a picker valid for the new gender.
	/// </summary>
	private IEnumerator ChangeGender()
	{
		PlayAudio(genderChangeBegin, false);

		// block ui
		UIController.Instance.SetBusy(true);
		closeButton.SetActive(false);
		HidePurchaseControls(false);
		partPicker.HideMe();

		StartGenderChangeEffects();

		// wait for start clip to end
		yield return new WaitForSeconds(genderChangeBegin.length);

		// play loop audio
		AudioSource source = GetComponent<AudioSource>();
		source.loop = true;
		source.clip = genderChangeLoop;
		source.Play();

		// check if allready loaded
		bool currentIsMale = GameController.Instance.PlayerCreator.IsMale;
		// If the other gender is already loaded the swap may be near instant, so a minimum wait
		// keeps the effect on screen for genderChangeMinTime; otherwise loading time covers it.
		if ((currentIsMale && GameController.Instance.PlayerCreator.IsFemaleLoaded) ||
		    (!currentIsMale && GameController.Instance.PlayerCreator.IsMaleLoaded))
		{
			yield return new WaitForSeconds(genderChangeMinTime);
		}

		// perform change
		GameController.Instance.PlayerCreator.ChangeGender();
		while (!GameController.Instance.PlayerCreator.IsPlayerLoaded)
		{
			yield return null;
		}

		// loading the character is done
		source.loop = false;
		PlayAudio(genderChangeEnd, false);
		UpdateLastOwnedConfig();

		StopGenderChangeEffects();

		// Dress and Legging are remapped to Shirt and Pants, together with their category buttons,
		// before the picker is reopened.
		DisplaySlots newDisplaySlot = partPicker.CurrentDisplaySlot;
		if (newDisplaySlot == DisplaySlots.Dress)
		{
			// male cannot show the dress
			newDisplaySlot = DisplaySlots.Shirt;
			ToggleCatagoryButtons(shirtCatagoryName);
		}
		if (newDisplaySlot == DisplaySlots.Legging)
		{
			// male cannot show the leggings
			newDisplaySlot = DisplaySlots.Pants;
			ToggleCatagoryButtons(pantsCatagoryName);
		}

		// When the colour picker is open it stays open instead of switching to a part picker.
		if (!colorPicker.activeSelf)
		{
			ActivateItemPicker(newDisplaySlot);
		}

		// currentIsMale was read before the swap, so its negation is the new gender.
		SetButtonsForGender(!currentIsMale);
		ShowCatagories(true);

		// return busy state of the UI
		UIController.Instance.SetBusy(false);
		closeButton.SetActive(true);
	}

	private void SetButtonsForGender(bool setForMale)
	{
		foreach (UGUICustomisationCatagoryButton button in catagoryButtons)
		{
			button.IsGirlMode = !setForMale;
			// Girl-exclusive category buttons are hidden in male mode and shown in female mode.
			button.gameObject.SetActive(!(button.IsGirlExclusive && setForMale));
			button.IsOn = button.IsOn; // force reset graphics
		}
	}

	private void StartGenderChangeEffects()
	{
		// Tweens the rotation speed from its current value up to the maximum over
		// genderChangeMinTime, feeding each step to OnGenderChangeSpeedUpdate.
		iTween.ValueTo(this.gameObject, iTween.Hash(iTweenX.from, actualAutoRotateSpeed, iTweenX.to, genderChangeMaxRotateSpeed, iTweenX.time, genderChangeMinTime, iTweenX.onUpdate, "OnGenderChangeSpeedUpdate"));
		autoRotate = true;
		animatingGenderChange = true;
		genderChangeParticles.gameObject.SetActive(true);
		genderChangeParticles.Play();
	}

	/// <summary>
	/// Receives iTween's per-frame value; the name must match the onUpdate string used in the
	/// tweens.
	/// </summary>
	private void OnGenderChangeSpeedUpdate(float val)
	{
		actualAutoRotateSpeed = val;
	}

	private void StopGenderChangeEffects()
	{
		// Tweens the speed back down to the default over the same time.
		iTween.ValueTo(this.gameObject, iTween.Hash(iTweenX.from, actualAutoRotateSpeed, iTweenX.to, defaultAutoRotateSpeed, iTweenX.time, genderChangeMinTime, iTweenX.onUpdate, "OnGenderChangeSpeedUpdate"));
		genderChangeParticles.Stop();
		if (genderChangeFinishParticles == null)
		{
			return;
		}
		genderChangeFinishParticles.Play();
		animatingGenderChange = false;
	}

	/// <summary>
	/// Repeated clicks on the selected category, and clicks while the grid is disabled, are
	/// ignored. Otherwise the pending purchase is dropped and the outfit reverted before the new
	/// picker opens, so a try-on never carries over to another category.
	/// </summary>
	public void OnCatagoryClicked(GameObject sender)
	{
		UGUICustomisationCatagoryButton sendergui = sender.GetComponent<UGUICustomisationCatagoryButton>();
		if (sendergui == null)
		{
			return;
		}
		if (!catagoryButtonGridEnabled || sender.name == selectedCatagory)
		{
			return;
		}
        lastChosenPartToBuy = null;
		selectedCatagory = sender.name;
		ToggleCatagoryButtons(sender.name);
		RevertToLastOwnedConfig();
		noItemsPanel.SetActive(false);

		if (sender.name == dressCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Dress);
		}
		if (sender.name == shirtCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Shirt);
		}
		if (sender.name == leggingCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Legging);
		}
		if (sender.name == pantsCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Pants);
		}
		if (sender.name == shoeCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Shoes);
		}
		if (sender.name == bagCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Sack);
		}
		if (sender.name == hairCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Hair);
		}
		if (sender.name == colorCatagoryName)
		{
			ActivateColorPicker();
		}
		if (sender.name == accesoiresCatagoryName)
		{
			ActivateItemPicker(DisplaySlots.Accesoire);
		}
		// The picture button reuses the same capture and upload as leaving the room.
		if (sender.name == pictureCatagoryName)
		{
			StartCoroutine(TakeProfilePicture());
		}
	}

	private void ShowCatagories(bool show)
	{
		catagoryButtonGridEnabled = show;
		// Hiding moves the grid 1.5 units below its resting height.
		iTween.MoveTo(catagoryButtonGrid.gameObject, iTween.Hash(iTweenX.y, this.CatagoryGridY - (show ? 0f : 1.5f), iTweenX.speed, cataogryButtonGridHideSpeed));
	}

	private void ToggleCatagoryButtons(string buttonName)
	{
		foreach (UGUICustomisationCatagoryButton button in catagoryButtons)
		{
			button.IsOn = (button.name == buttonName);
			// The active button is tweened to 1.2 times size and all others back to 1 over 0.2 s.
			iTween.ScaleTo(button.gameObject, (!button.IsOn) ? Vector3.one : catagoryButtonActivatedScale, catagoryButtonScaleTime);
		}
	}

	private void ActivateItemPicker(DisplaySlots slot)
	{
		HidePurchaseControls(true);

		// flush all
		bool refreshPicker = !colorPicker.activeSelf;
		colorPicker.SetActive(false);
		partPicker.gameObject.SetActive(true);
		foreach (GameObject slideButton in slideButtons)
		{
			slideButton.SetActive(true);
		}

		partPicker.SetDisplaySlot(slot, refreshPicker);
	}

	/// <summary>
	/// Called when a slot has no items to show; hides the slide arrows and shows the empty-state
	/// panel.
	/// </summary>
	public void OnNoItems()
	{
		foreach (GameObject slideButton in slideButtons)
		{
			slideButton.SetActive(false);
		}

		colorPicker.SetActive(false);
		noItemsPanel.SetActive(true);
	}

	private void ActivateColorPicker()
	{
		HidePurchaseControls(true);

		partPicker.gameObject.SetActive(false);
		foreach (GameObject slideButton in slideButtons)
		{
			slideButton.SetActive(false);
		}

		colorPicker.SetActive(true);
	}

	/// <summary>
	/// The sound plays even for an empty id, which then returns before anything is applied. Colours
	/// need no purchase, so the change is recorded as owned at once.
	/// </summary>
	public void OnColorClick(string skinId)
	{
		PlayAudio(changeColorSounds[UnityEngine.Random.Range(0, changeColorSounds.Length)], false);

		if (string.IsNullOrEmpty(skinId))
		{
			return;
		}

		// apply part
		GameController.Instance.PlayerCreator.ApplyPart(skinId);
		CheckForCommentOnClothes();

        // set new chnges as the last owned config
        UpdateLastOwnedConfig();

		// block ui
		UIController.Instance.SetBusy(true);
		StartCoroutine(waitToEndBusy());
	}

	/// <summary>
	/// Keeps the UI busy until the player's active config has finished loading.
	/// </summary>
	private IEnumerator waitToEndBusy()
	{
		while (!GameController.Instance.PlayerCreator.IsActiveConfigLoaded)
		{
			yield return null;
		}
		UIController.Instance.SetBusy(false);
	}

    public void OnSlideRightClick()
	{
		partPicker.SlideLeft();
	}

	public void OnSlideLeftClick()
	{
		partPicker.SlideRight();
	}

	public void OnSlideUp()
	{
		partPicker.StopSliding();
	}

	/// <summary>
	/// Ignored during the gender animation so a drag cannot stop the forced spin; otherwise manual
	/// rotation replaces auto-rotate and the cursor is hidden and locked until OnDragStop.
	/// </summary>
	public void OnDragStart()
	{
		if (animatingGenderChange)
		{
			return;
		}
		autoRotate = false;
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;
	}

	public void OnDragStop()
	{
		Cursor.visible = true;
		Cursor.lockState = CursorLockMode.None;
	}

	/// <summary>
	/// Re-adds the rotating preview whenever auto-rotate is on and the component is missing,
	/// refreshes the coin label each frame and disables category buttons while the UI is busy.
	/// </summary>
	private void Update()
	{
		if (autoRotate && GameController.Instance.Player.gameObject.GetComponent<UGUIPlayerRotatingPreview>() == null)
		{
			GameController.Instance.Player.gameObject.AddComponent<UGUIPlayerRotatingPreview>();
		}

		if (ProfileMan.HasProfile && fundsLabel)
		{
			fundsLabel.text = string.Format("{0} {1}", ProfileMan.Instance.Profile.NbCoins, TextLocalization.Get("Coins"));
		}

		catagoryButtonGrid.GetComponent<CanvasGroup>().interactable = !UIController.Instance.IsBusy;
	}

	/// <summary>
	/// An unpurchased pick becomes the pending purchase. An owned pick that shares any slot with
	/// the pending part replaces it and clears it, while an owned pick in other slots keeps it; for
	/// example, a pending part on slots A and B survives a pick on slot C but not one on slot B.
	/// </summary>
	public void OnPickerPartSelected(UGUIPartPickerItem part)
	{
		// sounds
		PlayAudio(changeClothSounds[UnityEngine.Random.Range(0, changeClothSounds.Length)], false);

		if (!part.MyPart.Purchased)
		{
			lastChosenPartToBuy = part.MyPart;
		}
		else if (lastChosenPartToBuy != null)
		{
			BodyParts[] selectedSlots = lastChosenPartToBuy.Slots;
			BodyParts[] partSlots = part.MyPart.Slots;

			for (int i = 0; i < selectedSlots.Length; i++)
			{
				if (partSlots.Contains(selectedSlots[i]))
				{
					lastChosenPartToBuy = null;
					break;
				}
			}
		}

		// apply part
		GameController.Instance.PlayerCreator.ApplyPart(part.MyPart.Id);
		HidePurchaseControls(true);

		// Only free or owned parts update lastOwnedConfig and count toward the compliment
		// countdown; a pending purchase stays out of the owned record.
		if (!part.MyPart.ForSale || part.MyPart.Purchased)
		{
			UpdateLastOwnedConfig();
			CheckForCommentOnClothes();
		}

		if (lastChosenPartToBuy != null)
		{
			ShowPurchaseControls();
		}

		// set busy state of the UI until everything is loaded
		StartCoroutine(BusyUntilPlayerRefresh());
	}

	// slot could be cleared
	public void OnPickerPartCleared()
	{
		// Removes whatever the player wears in the picker's current slot.
		CharacterPartDesc part = GameController.Instance.PlayerCreator.GetActivePart(partPicker.CurrentDisplaySlot);
		GameController.Instance.PlayerCreator.RemovePart(part);

		// Purchase controls are hidden when nothing is pending or the pending part was the one
		// removed; a pending part in another slot keeps its controls.
		if (lastChosenPartToBuy == null || lastChosenPartToBuy == part)
		{
			lastChosenPartToBuy = null;
			HidePurchaseControls(true);
		}

		UpdateLastOwnedConfig();

		StartCoroutine(BusyUntilPlayerRefresh());
	}

    /// <summary>
    /// With a pending part, only slots that part does not cover are copied from the current outfit,
    /// so its slots keep the last owned items to revert to. With nothing pending the whole current
    /// config becomes the owned record.
    /// </summary>
    private void UpdateLastOwnedConfig()
    {
        Dictionary<BodyParts, string> currentConfig = GameController.Instance.PlayerCreator.GetCurrentConfig();
        if (lastChosenPartToBuy != null)
        {
            foreach (KeyValuePair<BodyParts, string> currentConfigItem in currentConfig)
            {
                if (!lastChosenPartToBuy.Slots.Contains(currentConfigItem.Key))
                {
                    lastOwnedConfig[currentConfigItem.Key] = currentConfig[currentConfigItem.Key];
                }
            }
        }
        else
        {
            lastOwnedConfig = currentConfig;
        }
    }

	private IEnumerator BusyUntilPlayerRefresh()
	{
		UIController.Instance.SetBusy(true);
		while (!GameController.Instance.PlayerCreator.IsActiveConfigLoaded)
		{
			yield return null;
		}
		UIController.Instance.SetBusy(false);
	}

    private void RevertToLastOwnedConfig()
    {
        if (lastOwnedConfig == null)
        {
            Debug.LogError(string.Format("Trying to revert without knowing the last config!"));
            return;
        }
        // SequenceEqual compares the key-value pairs in enumeration order, and an equal outfit
        // skips reloading the model.
        if (lastOwnedConfig.SequenceEqual(GameController.Instance.PlayerCreator.GetCurrentConfig()))
        {
            // last revert is not needed since we are at the same config
            return;
        }
        GameController.Instance.PlayerCreator.ApplyNewConfig(lastOwnedConfig);
    }

	public void ShowPurchaseControls()
	{
		foreach (UnityEngine.UI.Text label in purchasePriceLabels)
		{
			label.text = CurrentBuyPrice.ToString();
		}

		purchaseOptionControl.SetActive(true);
	}

	/// <summary>
	/// The argument also decides whether the category grid is shown or slid away, and running
	/// iTweens on the funds panel and coin are stopped before hiding.
	/// </summary>
	private void HidePurchaseControls(bool showCatagories)
	{
		purchaseOptionControl.SetActive(false);
		confirmPurchasePrompt.SetActive(false);
		partPicker.HidePrices(false);
		iTween.Stop(insufficientFundsPanels, true);
		insufficientFundsPanels.SetActive(false);
		iTween.Stop(confirmPurchaseCoin);

		ShowCatagories(showCatagories);
	}

	/// <summary>
	/// Switches to the confirmation prompt and hides prices and categories so no other choice can
	/// be made while it is open.
	/// </summary>
	public void OnPurchaseClicked()
	{
		purchaseOptionControl.SetActive(false);
		confirmPurchasePrompt.SetActive(true);
		partPicker.HidePrices(true);
		ShowCatagories(false);
	}

	public void OnPurchaseConfirmed()
	{
		PurchaseCurrentPart();
	}

	/// <summary>
	/// Undoes the try-on and has the picker re-check its selection so it matches the reverted
	/// outfit.
	/// </summary>
	public void OnPurchaseCanceled()
	{
		purchaseOptionControl.SetActive(false);
		confirmPurchasePrompt.SetActive(false);
		partPicker.HidePrices(false);
		RevertToLastOwnedConfig();
		partPicker.ReCheckSelection();
		ShowCatagories(true);
	}

	public void OnInsufficientFundsOK()
	{
		HidePurchaseControls(true);
	}

	public void OnInsufficientFundsGotoRepetitia()
	{
		DoGotoRepetitia();
	}

	/// <summary>
	/// Leaves without raising the platform because the player is teleported instead.
	/// </summary>
	private void DoGotoRepetitia()
	{
		LeaveDressRoom(false);
		UIController.Instance.ShowHUD();
		GameController.Instance.PlayerController.Teleport(GlobalNames.RepetitaSceneName, GlobalNames.RepetitaTeleportSpawn);
	}

	/// <summary>
	/// Does nothing without an unpurchased pending part. The part is passed to the coroutine and
	/// the field is cleared at once, so the success path's UpdateLastOwnedConfig records the whole
	/// outfit, bought part included.
	/// </summary>
	private void PurchaseCurrentPart()
	{
		if (lastChosenPartToBuy == null || lastChosenPartToBuy.Purchased)
		{
			return;
		}

		UIController.Instance.SetBusy(true);
		Purchase purchase = Purchase.PurchaseClothing(lastChosenPartToBuy.Id);
		StartCoroutine(WaitForPurchaseResult(purchase, lastChosenPartToBuy));
		lastChosenPartToBuy = null;
	}

	private IEnumerator WaitForPurchaseResult(Purchase purchase, CharacterPartDesc item)
	{
		while (!purchase.IsCompleted)
		{
			yield return null;
		}
		UIController.Instance.SetBusy(false);

		// Success refreshes coins and clothes info before recording the outfit and playing the
		// coin animation. OutOfMoney keeps the grid hidden and shows the funds panel, whose
		// buttons either hide the controls again or leave for another scene.
		switch (purchase.Result)
		{
		case PurchaseResult.Success:
			{
				ProfileMan.Instance.Profile.UpdateCoins();
				GameController.Instance.PlayerCreator.UpdateClothesInfo();
				Actions.MadePurchase(item.Id);
                UpdateLastOwnedConfig();
				PlayAudio(purchaseSound, false);
				AnimatePurchaseConfirmed();
			}
			break;

		case PurchaseResult.OutOfMoney:
			{
				PlayerOneliners.SpeakOneliner(OnelinerCatagory.NoMoney, 1f, true, false);
				HidePurchaseControls(false);
				insufficientFundsPanels.SetActive(true);
			}
			break;

		case PurchaseResult.AlreadyPurchased:
			{
				Debug.LogWarning(string.Format("Allready purchased {0}, something is not right", item.Id));
			}
			break;

		case PurchaseResult.Unknown:
			{
				Debug.LogWarning(string.Format("Unknow Error while purchasing {0}, something is not right", item.Id));
			}
			break;
		}
	}

	private void AnimatePurchaseConfirmed()
	{
		// Scales the coin from 1.5 times its current size back to its current size over 0.5 s,
		// then calls AnimatePurchaseConfirmedCompleted on this object.
		iTween.ScaleFrom(confirmPurchaseCoin, iTween.Hash(iTweenX.scale, confirmPurchaseCoin.transform.localScale * purchaseCoinScale, iTweenX.time, purchaseAnimationTime, iTweenX.onComplete, "AnimatePurchaseConfirmedCompleted", iTweenX.onCompleteTarget, this.gameObject));
	}

	private void AnimatePurchaseConfirmedCompleted()
	{
		HidePurchaseControls(true);
		CheckForCommentOnClothes();
	}

	/// <summary>
	/// Poses the player, temporarily takes off every active part not marked profile-ready, renders
	/// one frame into the render texture, uploads it and then puts those parts back on.
	/// DisplaySlots.Count is skipped because it is not a real slot.
	/// </summary>
	private IEnumerator TakeProfilePicture()
	{
		if (avatarCamera == null)
		{
			Debug.LogError("No avatar camera assigned to the part picker");
			yield break;
		}

		if (!screenshotRenderTexture.IsCreated())
		{
			Debug.LogError("Failed to create render texture to create a profile picture with.");
			yield break;
		}

		yield return StartCoroutine(GameController.Instance.PlayerController.PoseForPicture());
		HaltPlayerAnimations();

		List<CharacterPartDesc> largeParts = new List<CharacterPartDesc>();
		foreach (DisplaySlots slot in Enum.GetValues(typeof(DisplaySlots)))
		{
			if (slot == DisplaySlots.Count)
			{
				continue;
			}

			CharacterPartDesc part = GameController.Instance.PlayerCreator.GetActivePart(slot);
			if (part != null && !part.IsProfileReady)
			{
				yield return StartCoroutine(GameController.Instance.PlayerCreator.DoRemovePart(part));
				largeParts.Add(part);
			}
		}

		// Rendering waits for the end of the frame so the removed parts are gone from the model
		// first.
		yield return new WaitForEndOfFrame();
		avatarCamera.gameObject.SetActive(true);
		avatarCamera.targetTexture = screenshotRenderTexture;
		avatarCamera.Render();
		avatarCamera.gameObject.SetActive(false);
		ResumePlayerAnimations();

		yield return StartCoroutine(CreateProfilePicture());

		foreach (CharacterPartDesc part in largeParts)
		{
			yield return StartCoroutine(GameController.Instance.PlayerCreator.DoApplyPart(part.Id, true));
		}
	}

	/// <summary>
	/// Only the yaw of the look direction toward pictureLookTarget is kept, so the player turns on
	/// the spot without tilting.
	/// </summary>
	private void ResetPlayerPosition()
	{
		Vector3 playerPos = GameController.Instance.PlayerController.transform.position;
		Vector3 directionFacingCamera = pictureLookTarget.position - playerPos;
		Vector3 euler = Quaternion.LookRotation(directionFacingCamera).eulerAngles;
		euler.x = 0;
		euler.y += Mathf.PI / 4f;
		euler.z = 0;
		Quaternion zero = Quaternion.identity;
		zero.eulerAngles = euler;
		GameController.Instance.PlayerController.transform.rotation = zero;
	}

	/// <summary>
	/// Speech balloons are removed, the player is turned and blinking is paused so none of it
	/// appears in the picture.
	/// </summary>
	private void HaltPlayerAnimations()
	{
		UGUIBalloonController.RemoveBalloons(GameController.Instance.Player);
		ResetPlayerPosition();
		GameController.Instance.Player.GetComponent<TextureSwapAnimatorBlinking>().PauseBlinking();
	}

	private void ResumePlayerAnimations()
	{
		GameController.Instance.Player.GetComponent<TextureSwapAnimatorBlinking>().ResumeBlinking();
	}

	/// <summary>
	/// The render texture is made active only for the capture and reset to null afterwards; the
	/// string it returns is sent under "data" to the profile's avatar file endpoint.
	/// </summary>
	private IEnumerator CreateProfilePicture()
	{
		yield return new WaitForEndOfFrame();

		RenderTexture.active = screenshotRenderTexture;
		string data = ScreenCapture.PerformCapture(screenshotRenderTexture.width, screenshotRenderTexture.height, true);
		RenderTexture.active = null;

		JSONObject putData = new JSONObject();
		putData.Add("data", data);

		ProfileMan.Instance.PutData("child/files/avatar", putData.ToString(), OnUploadProfilePictureCallback);
	}

	/// <summary>
	/// Upload failures are logged only; the panel carries on either way.
	/// </summary>
	private void OnUploadProfilePictureCallback(ProfileRequestData data)
	{
		if (data.Error != ProfileErrors.None)
		{
			Debug.LogError(string.Format("Failed uploading profile picture: {0} -> ", data.Error));
		}
	}

	/// <summary>
	/// Pre-decrement: with a countdown of 6, the sixth qualifying change reaches 0, speaks a
	/// compliment and draws a new countdown.
	/// </summary>
	private void CheckForCommentOnClothes()
	{
		if (--changeTimesForOneliner > 0)
		{
			return;
		}

		changeTimesForOneliner = UnityEngine.Random.Range(minChangeForOneliner, maxChangeForOneliner);

		PlayerOneliners.SpeakOneliner(OnelinerCatagory.DressCompliment, 1f, true, false);
	}
}
