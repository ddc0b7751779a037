using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using Lornevel.UI;
using System.Collections;
using System;
using System.Linq;

/// <summary>
/// Represents a questlog page item, displays a quest's picture and title.
/// Transparency can be setup per use thanks to the initialization parameters.
/// </summary>
public class UGUIQuestlogItem : MonoBehaviour
{
	public Action<Quest> ItemClickedHandler;

	/// <summary>
	/// The shader params for a quest that's assigned.
	/// </summary>
	private static readonly QuestPictureParams AssignedParams = new QuestPictureParams()
	{
		BlurSize = 0,
		Darkness = 0,
		GrayScale = 0.5f,
		Transparancy = 0.4f
	};

	/// <summary>
	/// The shader params for a quest that's unassigned.
	/// </summary>
	private static readonly QuestPictureParams UnassignedParams = new QuestPictureParams()
	{
		BlurSize = 10,
		Darkness = 0,
		GrayScale = 0,
		Transparancy = 0.2f
	};

	/// <summary>
	/// The shader params for a quest that's completed.
	/// </summary>
	private static readonly QuestPictureParams CompletedParams = new QuestPictureParams()
	{
		BlurSize = 0,
		Darkness = 0,
		GrayScale = 1f,
		Transparancy = 1f
	};

	/// <summary>
	/// How long to fade in the quest's image.
	/// </summary>
	private static readonly float fadeInTime = 0.125f;
	
	/// <summary>
	/// Returns the quest of this page.
	/// </summary>
	/// <value>
	/// The quest.
	/// </value>
	public Quest Quest
	{
		get;
		private set;
	}
	
	/// <summary>
	/// When the quest's assigned, the icon is accessed from our store here.
	/// </summary>
	public Sprite[] storyIcons;

	/// <summary>
	/// The raw image to apply the quest image on.
	/// </summary>
	public RawImage questImage;

	/// <summary>
	/// The title of the quest level.
	/// </summary>
	public Text title;

	/// <summary>
	/// The progress quest level.
	/// </summary>
	public Text progress;
	
	/// <summary>
	/// The story icon of a level.
	/// </summary>
	public Image storyIcon;
	
	/// <summary>
	/// The question mark
	/// </summary>
	public GameObject questionMark;
	
    /// <summary>
    /// The progress background of a quest level.
    /// </summary>
	public GameObject progressBackground;

	/// <summary>
	/// The quest level container.
	/// </summary>
	public GameObject container;

	/// <summary>
	/// Current quest image setup routine, if any.
	/// </summary>
	private IEnumerator setQuestImageRoutine;

	/// <summary>
	/// Initializes the story icon.
	/// </summary>
	void Start()
	{
		// First throws when no sprite's name matches the current story name.
		storyIcon.sprite = storyIcons.First(s => s.name == GameController.Instance.CurrentStoryName);
		storyIcon.SetNativeSize();
	}

	/// <summary>
	/// Sets the quest.
	/// </summary>
	/// <param name="quest">Quest.</param>
	public void SetQuest(Quest quest)
	{
		// Hidden until SetQuestImage fades it in, so a reused item does not briefly show the
		// previous quest.
		this.GetComponent<CanvasGroup>().alpha = 0;
		
		Quest = quest;
		
		if (setQuestImageRoutine != null)
		{
			// Only one image routine runs at a time, so the image of an earlier quest cannot land
			// on this item late.
			StopCoroutine(setQuestImageRoutine);
		}
		
		// Note: always call setQuestImageRoutine, even if the quest is unassigned.to get proper position without flickering when loading the image
		setQuestImageRoutine = SetQuestImage();
		StartCoroutine(setQuestImageRoutine);
		
		// applies shader
		QuestPictureParams param = (!Quest.Assigned) ? UnassignedParams : (quest.Completed) ?  CompletedParams : AssignedParams;
		param.Apply(questImage);
		
		// refresh button and audio according to its state
		GetComponent<Button>().interactable = Quest.Assigned;
		// Unassigned quests cannot be clicked; completed ones stay clickable but without the
		// button sound.
		GetComponent<UGUIButtonSound>().enabled = Quest.Assigned && !Quest.Completed;
		
		// text stuff
		title.text = TextLocalization.Get("quest_" + quest.Name + "_Title");
		title.gameObject.SetActive(quest.Assigned);
		
		storyIcon.gameObject.SetActive(quest.Assigned);
		
		questionMark.SetActive(!quest.Assigned);
		
		int nbItems = quest.NbConditions;
		
		// A counter is shown only for assigned, unfinished quests with more than one condition;
		// "0/1" is never shown.
		bool displayProgress = quest.Assigned && (!quest.Completed) && nbItems > 1;
		progress.text = string.Format("{0}/{1}", quest.NbCompletedConditions, nbItems);
		progress.gameObject.SetActive(displayProgress);
		progressBackground.SetActive(displayProgress);
	}
	
	/// <summary>
	/// Sets the quest image.
	/// </summary>
	IEnumerator SetQuestImage()
	{
		// Waits every frame until the quest image is set; if it never arrives, the item stays
		// transparent.
		while (this.Quest.Image == null)
		{
			yield return null;
		}
		questImage.texture = this.Quest.Image;
		
		CanvasGroup group = this.GetComponent<CanvasGroup>();
		float t = Time.time;
		while (group.alpha < 1)
		{
			// Goes from 0 to 1 over fadeInTime: after 0.0625 s the alpha is 0.5. Lerp clamps at 1,
			// which ends the loop.
			group.alpha = Mathf.Lerp(0, 1, (Time.time - t) / fadeInTime);
			yield return null;
		}
	}

	/// <summary>
	/// Triggered when this item is clicked.
	/// </summary>
	public void OnItemClicked()
	{
		if (ItemClickedHandler != null)
		{
			ItemClickedHandler(Quest);
		}
	}

	/// <summary>
	/// Quest picture params.
	/// </summary>
	private struct QuestPictureParams
	{
		public float BlurSize;
		public float Darkness;
		public float GrayScale;
		public float Transparancy;
		
		/// <summary>
		/// Apply the current picture params to a raw image.
		/// </summary>
		/// <param name="i">The raw image.</param>
		public void Apply(RawImage i)
		{
			// instantiate to prevent effects affecting every other instance of this shader
			i.material = UnityEngine.Object.Instantiate(i.material) as Material;
			
			i.material.SetFloat("_blurSizeXY", BlurSize);
			i.material.SetFloat("_greyscale", GrayScale);
			
			// A Darkness of 0 leaves the colour white; Transparancy goes straight into alpha.
			i.color = new Color(Mathf.Clamp01(1 - Darkness), Mathf.Clamp01(1 - Darkness), Mathf.Clamp01(1 - Darkness), Transparancy);
		}
	}
}
