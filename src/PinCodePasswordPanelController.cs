/*
 * Runs a four-dial PIN entry screen with symbol and color dials drawn from the atlas, a 0–9 number
 * dial and a 26-option letter dial. A press steps a dial once, and while it is held Update keeps
 * stepping it on a timer. Each step spawns a pooled sonar ripple over the dial's display and plays
 * a click with a random pitch. Submit either checks the dials against the profile's stored PIN,
 * which also needs the tablet actor in the backpack, or in generate mode writes the dials into the
 * profile as the new PIN. Either way a granted or denied screen flashes, and a grant then exits
 * the panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Networking;
using Lornevel.Story;
using Lornevel.UI;
using UnityEngine;
using UnityEngine.UI;

public class PinCodePasswordPanelController : UGUIBasePanelController
{
    /// <summary>
    /// Seconds a dial must be held before auto-stepping starts; every press reloads it into
    /// _nextCycleTime.
    /// </summary>
    private static readonly float delayUntilCycle = 0.5f;
    /// <summary>
    /// Seconds between auto-steps once cycling has begun.
    /// </summary>
    private static readonly float cycleInterval = 0.1f;
    /// <summary>
    /// Duration of each half of the access flash, fade in and then fade out, so a full flash lasts
    /// twice this.
    /// </summary>
    private static readonly float AccessDeniedEffectTime = 0.25f;
    public PinCodeAtlas atlas;
    public Image symbolImage;
    public Image colorImage;
    public Text numberText;
    public Text letterText;
    public Image errorScreenImage;
    public Image grantedScreenImage;
    public GameObject symbolButton;
    public GameObject colorButton;
    public GameObject numberButton;
    public GameObject letterButton;
    public GameObject submitButton;
    public PinPassSonarEffect sonarEffect;
    public AudioClip CycleClip;
    [Range(0, 1)]
    public float CycleVolume;
    public AudioClip DeniedClip;
    [Range(0, 1)]
    public float DeniedVolume;
    public AudioClip GrantedClip;
    [Range(0, 1)]
    public float GrantedVolume;
    private PinCodePasswordPanelParams _params;
    private Dictionary<string, PinPassComponent> _buttons;
    /// <summary>
    /// Key into _buttons of the dial being held, or empty when none is held; Update does nothing
    /// while it is empty.
    /// </summary>
    private string _heldButton;
    /// <summary>
    /// Seconds the current dial has been held; compared against _nextCycleTime, which grows by
    /// cycleInterval after each auto-step.
    /// </summary>
    private float _buttonHoldTime;
    private float _nextCycleTime;
    /// <summary>
    /// Shared white color whose alpha alone is animated, then copied onto whichever access screen
    /// is flashing.
    /// </summary>
    private Color _animationColor = Color.white;
    private AudioSource _effectSource;

    public bool AccessGranted { get; private set; }

    private int SymbolIndex => this._buttons["Symbol"].CurrentIndex;

    private int ColorIndex => this._buttons["Color"].CurrentIndex;

    private int NumberIndex => this._buttons["Number"].CurrentIndex;

    /// <summary>
    /// Unlike the other three dials, the letter is compared and stored as a string made from the
    /// index, not as the index itself.
    /// </summary>
    private string LetterIndex => this._buttons["Letter"].CurrentIndex.ToLowerCaseLetter();

    /// <summary>
    /// False when Open received no params or an object of another type, so the panel then checks
    /// the PIN.
    /// </summary>
    private bool IsGeneratePincodeMode => this._params != null && this._params.generatePincodeMode;

    private bool PinCodeCorrect
    {
        get
        {
            // All four dials must equal the profile's stored values.
            Profile profile = MonoSingleton<ProfileMan>.Instance.Profile;
            return profile.PinCodeSymbolIndex == this.SymbolIndex && profile.PinCodeColorIndex == this.ColorIndex && profile.PinCodeNumber == this.NumberIndex && profile.PinCodeLetter == this.LetterIndex;
        }
    }

    private bool PinCodeValid
    {
        get
        {
            // A dial stays unset at -1 until its first press; the letter is checked by its raw
            // index rather than its string.
            return this.SymbolIndex != -1 && this.ColorIndex != -1 && this.NumberIndex != -1 && this._buttons["Letter"].CurrentIndex != -1;
        }
    }

    public override bool DestroyOnClose
    {
        get
        {
            return true;
        }
    }

    public void Open(object param)
    {
        // The 'as' cast leaves _params null for a wrong type, which IsGeneratePincodeMode treats
        // as check mode.
        this._params = (param as PinCodePasswordPanelParams);
        // One effect source per opened panel; PlayClip reuses it, so a new clip cuts off the one
        // still playing.
        this._effectSource = this.gameObject.AddComponent<AudioSource>();
        this._effectSource.loop = false;
        this.AccessGranted = false;
        this._buttonHoldTime = 0f;
        // These keys must match the names the dial buttons pass to OnPasswordDailDown/Up and the
        // keys the index properties read.
        Dictionary<string, PinPassComponent> dictionary = new Dictionary<string, PinPassComponent>();
        dictionary.Add("Symbol", new PinPassComponent
        {
            NbOptions = this.atlas.NbSymbols,
            Button = this.symbolButton,
            ScreenItem = this.symbolImage.transform,
            UpdateScreenItemAction = delegate(int i)
            {
                this.symbolImage.sprite = this.atlas.GetSymbol(i);
            }
        });
        dictionary.Add("Color", new PinPassComponent
        {
            NbOptions = this.atlas.NbColors,
            Button = this.colorButton,
            ScreenItem = this.colorImage.transform,
            UpdateScreenItemAction = delegate(int i)
            {
                this.colorImage.sprite = this.atlas.GetColor(i);
            }
        });
        dictionary.Add("Number", new PinPassComponent
        {
            NbOptions = 10,
            Button = this.numberButton,
            ScreenItem = this.numberText.transform,
            UpdateScreenItemAction = delegate(int i)
            {
                this.numberText.text = i.ToString();
            }
        });
        dictionary.Add("Letter", new PinPassComponent
        {
            NbOptions = 26,
            Button = this.letterButton,
            ScreenItem = this.letterText.transform,
            UpdateScreenItemAction = delegate(int i)
            {
                this.letterText.text = i.ToLowerCaseLetter();
            }
        });
        this._buttons = dictionary;
        // The sonar pool must exist before LaunchSonarEffect spawns from it on the first press.
        this.sonarEffect.CreatePool();
    }

    private void PassButtonDown(string buttonName)
    {
        this._heldButton = buttonName;
        // Restarts the delay: with _buttonHoldTime at zero, the first auto-step comes only after
        // 0.5 s of holding.
        this._nextCycleTime = PinCodePasswordPanelController.delayUntilCycle;
        // Steps once right away; the first press takes an unset dial from -1 to 0, its first
        // option.
        this._buttons[buttonName].CurrentIndex++;
        // Hiding the button's graphics gives the pressed look; PassButtonUp shows them again.
        PinCodePasswordPanelController.ToggleAllGraphics(this._buttons[buttonName].Button, false);
        this.LaunchSonarEffect(this._buttons[buttonName].ScreenItem.position);
        this.PlayClip(this.CycleClip, this.CycleVolume);
    }

    private void PassButtonUp(string buttonName)
    {
        // Clearing the held name stops the auto-stepping in Update, and the hold time is zeroed
        // for the next press.
        this._heldButton = string.Empty;
        this._buttonHoldTime = 0f;
        PinCodePasswordPanelController.ToggleAllGraphics(this._buttons[buttonName].Button, true);
    }

    private void Update()
    {
        if (string.IsNullOrEmpty(this._heldButton))
        {
            return;
        }
        this._buttonHoldTime += Time.deltaTime;
        // Example: a hold of 0.55 s passes the 0.5 s mark, steps once and moves the mark to 0.6,
        // so later steps follow every 0.1 s; a frame longer than the interval still gives only one
        // step.
        if (this._buttonHoldTime <= this._nextCycleTime)
        {
            return;
        }
        this._nextCycleTime += PinCodePasswordPanelController.cycleInterval;
        this._buttons[this._heldButton].CurrentIndex++;
        this.LaunchSonarEffect(this._buttons[this._heldButton].ScreenItem.position);
        this.PlayClip(this.CycleClip, this.CycleVolume);
    }

    private void GeneratePin()
    {
        Profile profile = MonoSingleton<ProfileMan>.Instance.Profile;
        // Stores the current dial values as the profile's PIN; OnSubmitDown calls this only after
        // PinCodeValid, so no dial is still -1.
        profile.UpdatePincode(this.SymbolIndex, this.ColorIndex, this.NumberIndex, this.LetterIndex);
        Messenger.Broadcast("The pin code combination has been changed.");
        // The tablet actor is added to the backpack through a save request that runs at once, so
        // the backpack check in check mode passes from then on.
        StateSaveRequest stateSaveRequest = new StateSaveRequest();
        Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PinCodeTablet);
        actor.AddToBackPack(stateSaveRequest, AddToBackpackAcquireOption.Never);
        stateSaveRequest.Execute();
        this.OnPincodeCorrect();
    }

    private void OnPincodeCorrect()
    {
        // Reports the entry by name; the granted flash then exits the panel once it ends.
        Actions.PressedButtonAction("EnteredPincode");
        this.AccessGranted = true;
        this.AnimateAccessScreen(true, new Action(this.OnExitClicked));
    }

    public void OnPasswordDailDown(string buttonName)
    {
        this.PassButtonDown(buttonName);
    }

    public void OnPasswordDailUp(string buttonName)
    {
        this.PassButtonUp(buttonName);
    }

    public void OnSubmitDown()
    {
        // Submit stays hidden until OnSubmitUp, whatever the outcome.
        PinCodePasswordPanelController.ToggleAllGraphics(this.submitButton, false);
        if (this.IsGeneratePincodeMode)
        {
            if (this.PinCodeValid)
            {
                this.GeneratePin();
            }
            else
            {
                this.AnimateAccessScreen(false, null);
            }
        }
        else if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PinCodeTablet) && this.PinCodeCorrect)
        {
            // Check mode grants access only when the tablet is in the backpack and every dial
            // matches the profile.
            this.OnPincodeCorrect();
        }
        else
        {
            this.AnimateAccessScreen(false, null);
        }
    }

    public void OnSubmitUp()
    {
        PinCodePasswordPanelController.ToggleAllGraphics(this.submitButton, true);
    }

    private void AnimateAccessScreen(bool granted, Action animationFinishedCallback = null)
    {
        this.PlayClip((!granted) ? this.DeniedClip : this.GrantedClip, (!granted) ? this.DeniedVolume : this.GrantedVolume);
        // Stopping coroutines drops any earlier flash that is still running, so only the newest
        // flash runs and only its callback fires.
        base.StopAllCoroutines();
        base.StartCoroutine(this.DoAnimateAccess(granted, animationFinishedCallback));
    }

    private IEnumerator DoAnimateAccess(bool granted, Action animationFinishedCallback)
    {
        // Clears the tweens on this object so that two alpha tweens never drive a screen at the
        // same time.
        iTween.Stop(base.gameObject);
        // onUpdate calls the named method by string each frame with the tweened value, so those
        // method names must not change.
        iTween.ValueTo(base.gameObject, global::iTween.Hash(new object[]
        {
            iTweenX.from,
            0f,
            iTweenX.to,
            1f,
            iTweenX.time,
            PinCodePasswordPanelController.AccessDeniedEffectTime,
            iTweenX.easeType,
            iTween.EaseType.easeInBounce,
            iTweenX.onUpdate,
            (!granted) ? "UpdateAccessDeniedAlpha" : "UpdateAccessGrantedAlpha"
        }));
        yield return new WaitForSeconds(PinCodePasswordPanelController.AccessDeniedEffectTime);
        iTween.ValueTo(base.gameObject, global::iTween.Hash(new object[]
        {
            iTweenX.from,
            1f,
            iTweenX.to,
            0f,
            iTweenX.time,
            PinCodePasswordPanelController.AccessDeniedEffectTime,
            iTweenX.easeType,
            iTween.EaseType.easeInCubic,
            iTweenX.onUpdate,
            (!granted) ? "UpdateAccessDeniedAlpha" : "UpdateAccessGrantedAlpha"
        }));
        yield return new WaitForSeconds(PinCodePasswordPanelController.AccessDeniedEffectTime);
        // Only a grant passes a callback; a denial just fades out.
        if (animationFinishedCallback != null)
        {
            animationFinishedCallback();
        }
        yield break;
    }

    private void UpdateAccessDeniedAlpha(float value)
    {
        this._animationColor.a = value;
        this.errorScreenImage.color = this._animationColor;
    }

    private void UpdateAccessGrantedAlpha(float value)
    {
        this._animationColor.a = value;
        this.grantedScreenImage.color = this._animationColor;
    }

    private void LaunchSonarEffect(Vector3 position)
    {
        // Spawns from the pool under the template's parent and moves the copy onto the dial's
        // display; activating it restarts its animation through OnEnable.
        PinPassSonarEffect pinPassSonarEffect = this.sonarEffect.Spawn(this.sonarEffect.transform.parent);
        pinPassSonarEffect.transform.position = position;
        pinPassSonarEffect.gameObject.SetActive(true);
    }

    private void PlayClip(AudioClip clip, float volume)
    {
        this._effectSource.clip = clip;
        // Scales the clip's own volume by the global sound-effects volume, e.g. 0.8 × 0.5 = 0.4.
        this._effectSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * volume;
        // Pitch is picked at random between 0.9 and 1.1 on each play.
        this._effectSource.pitch = 0.9f + UnityEngine.Random.value * 0.2f;
        this._effectSource.Play();
    }

    private static void ToggleAllGraphics(GameObject c, bool show)
    {
        Graphic[] graphics = c.GetComponentsInChildren<Graphic>();
        int i = 0;
        int graphicCount = graphics.Length;
        while (i < graphicCount)
        {
            Color color = graphics[i].color;
            // Only alpha changes, so each graphic keeps its own tint; by default
            // GetComponentsInChildren skips inactive children.
            color.a = ((!show) ? 0f : 1f);
            graphics[i].color = color;
            i++;
        }
    }
}
