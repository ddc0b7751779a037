using UnityEngine;
using UnityEngine.UI;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.UI;
using Lornevel.Loca;

/// <summary>
/// Controller for the Questlog panel (formerly known as Journal).
/// Instantiates flags and items and puts them under the flag and item containers accordingly.
/// Contains the logic for switching between act pages and displaying the mission text with its audio.
/// </summary>
public class UGUIQuestlogController : UGUIBasePanelController
{	
	/// <summary>
	/// The total amount of acts in the game.
	/// </summary>
	private static readonly int TotalAmountOfActs = 5;

	/// <summary>
	/// The amount of items that fit in one act page.
	/// </summary>
	private static readonly int NbPageItems = 4;
	
	/// <summary>
	/// The prototype for a flag, is intantiated once per act.
	/// </summary>
	public UGUIQuestlogChapterFlag flagPrototype;
	
	/// <summary>
	/// The prototype for an item, is intantiated once per item on a page.
	/// </summary>
	public UGUIQuestlogItem questlogItemPrototype;
	
	/// <summary>
	/// The quest detail pane.
	/// </summary>
	public UGUIQuestDetail questDetailPane;
	
	/// <summary>
	/// The flag container, flags are instantiated as children.
	/// </summary>
	public Transform flagContainer;
	
	/// <summary>
	/// The quset item container, quest items are instantiated as children
	/// </summary>
	public Transform questItemContainer;
	
	/// <summary>
	/// The text for the big act title (the act I page).
	/// </summary>
	public Text actTitleBig;
	
	/// <summary>
	/// The text for the small act title (the list of acts).
	/// </summary>
	public Text actTitleSmall;

	/// <summary>
	/// The next button.
	/// </summary>
	public GameObject nextButton;
	
	/// <summary>
	/// The previous button.
	/// </summary>
	public GameObject previousButton;
	
	/// <summary>
	/// The exit button.
	/// </summary>
	public GameObject exitButton;
	
	/// <summary>
	/// The flags.
	/// </summary>
	private UGUIQuestlogChapterFlag[] flags = new UGUIQuestlogChapterFlag[TotalAmountOfActs];
	
	/// <summary>
	/// The quest items displayed on an act page.
	/// </summary>
	private UGUIQuestlogItem[] questlogItems = new UGUIQuestlogItem[NbPageItems];

	/// <summary>
	/// The act that is currently selected.
	/// </summary>
	private int selectedAct;
	
	/// <summary>
	/// The current act page, or -1 for the big act header page.
	/// </summary>
	private int currentPage;
	
	/// <summary>
	/// List of acts, where each list of quests is sorted by Order.
	/// </summary>
	private List<List<Quest>> questsByAct;
	
	/// <summary>
	/// Determines if the panel can be closed with the esc key.
	/// </summary>
	public override bool CanBeClosedWithEsc
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Determines if the panel blurs the background.
	/// </summary>
	public override bool BlurBackground
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Determines if the panel blocks all background mouse clicks (so that no custom cursor can be triggered in the background).
	/// </summary>
	public override bool BlockBackgroundMouseClicks
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Determines if the panel gets destroyed when it's closed
	/// </summary>
	public override bool DestroyOnClose
	{
		get
		{
			return true;
		}
	}
	
	/// <summary>
	/// Initializes quests for display. Sets up acts and quests in each act for the pages to display them on demand.
	/// Displays the page corresponding to the user's last active quest.
	/// </summary>
	private void Open ()
	{
		// Groups quests by act, sorts the groups by act key and each group by Order. Index 0 is
		// the lowest act present, so this only matches Act - 1 when acts are numbered from 1
		// without gaps.
		questsByAct = GameController.Story.QuestMan.Quests
				   .GroupBy(q => q.Act).OrderBy(group => group.Key)
				   .Select(group => group.OrderBy(q => q.Order).ToList())
				   .ToList();

		CreateFlags();
		CreateItems();
		
		Quest lastActiveQuest = GameController.Story.QuestMan.LastActiveQuest;
		if (lastActiveQuest != null)
		{
			// Quest acts are taken as one-based here, hence the - 1 to index questsByAct and the
			// flags.
			int questIndex = questsByAct[lastActiveQuest.Act - 1].IndexOf(lastActiveQuest);
			// Integer division picks the page holding the quest: index 5 with 4 items per page
			// gives page 1.
			DisplayPage(lastActiveQuest.Act - 1, questIndex / NbPageItems);
		}
		else
		{
			// With no last active quest the log opens on the header page of the first act.
			this.DisplayPage(0, -1);
		}
	}
	
	/// <summary>
	/// Creates all flags if they weren't set up prior.
	/// </summary>
	private void CreateFlags()
	{
		for (int i = 0; i < TotalAmountOfActs; i++)
		{
			if (flags[i] != null)
			{
				// Stops at the first slot already filled, so flags are only created while the
				// array is still empty from the start.
				break;
			}

			UGUIQuestlogChapterFlag flag = (Instantiate(flagPrototype) as UGUIQuestlogChapterFlag);
			flag.Act = i;
			
			flag.FlagClickedHandler = OnChapterFlagClicked;
			
			flag.transform.SetParent(flagContainer);
			flag.transform.localScale = Vector3.one;
			flag.transform.localPosition = Vector3.zero;
			
			flags[i] = flag;
		}
	}
	
	/// <summary>
	/// Creates quest items if they weren't set up prior.
	/// </summary>
	private void CreateItems()
	{
		for (int i = 0; i < NbPageItems; i++)
		{
			if (questlogItems[i] != null)
			{
				// Like the flags, stops at the first filled slot instead of skipping it.
				break;
			}
			
			UGUIQuestlogItem item = Instantiate(questlogItemPrototype) as UGUIQuestlogItem;
			// same as flag instantiation
			item.transform.SetParent(questItemContainer);
			item.transform.localScale = Vector3.one;
			item.transform.localPosition = Vector3.zero;
			
			// Items start hidden and receive a quest only in DisplayPage.
			item.ItemClickedHandler = OnQuestItemClicked;
			
			// hide when not used yet
			item.gameObject.SetActive(false);
			// save reference
			questlogItems[i] = item;
		}
	}

	/// <summary>
	/// Set buttons to be active or not
	/// </summary>
	private void SetButtonsActive(bool active)
	{
		// the previous button should be active, except if this is the first page (big artifact) of the first act
		this.previousButton.SetActive(active && !(this.currentPage == -1 && this.selectedAct == 0));

		// the next button should only be shown if a later act has quests, or if there are more quests left to be shown in the current act
		this.nextButton.SetActive(active && (this.selectedAct < questsByAct.Count - 1 || this.questsByAct[this.selectedAct].Count > (this.currentPage + 1) * NbPageItems));

		// Disabling all three together is what keeps navigation from working while the quest
		// detail pane is open.
		exitButton.SetActive(active);
	}
	
	/// <summary>
	/// Show the page of a given act, or -1 for big header.
	/// </summary>
	/// <param name="act">The act this page is for.</param>
	/// <param name="page">The page or -1 for big header.</param>
	private void DisplayPage(int act, int page)
	{
		questDetailPane.gameObject.SetActive(false);
		
		this.currentPage = page;
		// Page -1 is the big header for the act; pages 0 and up list the quests in groups of
		// NbPageItems.
		bool big = (this.currentPage == -1);

		this.selectedAct = act;
	
		// show everything
		SetButtonsActive(true);

		// big text
		string title = TextLocalization.Get(string.Format("{0}{1}_ActName", GameController.Instance.CurrentStoryName, selectedAct + 1));
		// Only one of the two titles is visible: the big one on the header page, the small one on
		// list pages.
		actTitleBig.gameObject.SetActive(big);
		actTitleBig.text = string.Format("{0}\n{1}", selectedAct + 1, title);
		
		// small text
		actTitleSmall.gameObject.SetActive(!big);
		actTitleSmall.text = string.Format("{0}. {1}", selectedAct + 1, title);
		
		// update flags
		UpdateFlags();
		
		// The header page lists no quests, so every item is hidden and the rest is skipped.
		if (big)
		{
			// hide items
			for (int i = 0; i < NbPageItems; i++)
			{
				questlogItems[i].gameObject.SetActive(false);
			}
			return;
		}
		
		// note: this is all for one act page only
		Quest[] missionPage = questsByAct[act].Skip(NbPageItems * page).Take(NbPageItems).ToArray();
		
		// displays all items
		for (int i = 0; i < NbPageItems; i++)
		{
			// A last page that is not full hides its unused slots, for example 6 quests leave page
			// 1 with 2 visible and 2 hidden.
			if (i >= missionPage.Length)
			{
				questlogItems[i].gameObject.SetActive(false);
				continue;
			}
			
			questlogItems[i].gameObject.SetActive(true);
			questlogItems[i].SetQuest(missionPage[i]);
		}
	}
	
	/// <summary>
	/// Changes the state of each flag, based on what flag is selected by the user and the amount of items in the quest list.
	/// </summary>
	private void UpdateFlags()
	{
		for(int i = 0; i < TotalAmountOfActs; i++)
		{
			QuestFlagMode mode = QuestFlagMode.Default;
			
			// With 3 groups, indices 3 and above are Disabled; only indices below the group count
			// can be selected.
			if (i >= questsByAct.Count)
			{
				mode = QuestFlagMode.Disabled;
			}
			else if (selectedAct == i)
			{
				mode = QuestFlagMode.Selected;
			}
			
			flags[i].SetMode(mode);
		}
	}
	
	/// <summary>
	/// Switch to the previous page.
	/// </summary>
	public void OnPreviousPage()
	{
		// Inside an act, going back steps down one page, and from page 0 it lands on the header
		// (-1).
		if (currentPage > -1)
		{
			DisplayPage(this.selectedAct, this.currentPage - 1);
			return;
		}
		
		if (this.selectedAct == 0)
		{
			return;
		}
		
		// From an act header this jumps to the last page of the previous act: 9 quests give (9 -
		// 1) / 4 = page 2.
		DisplayPage(this.selectedAct - 1, (questsByAct[this.selectedAct - 1].Count - 1) / NbPageItems);
	}
	
	/// <summary>
	/// Switch to the next page.
	/// </summary>
	public void OnNextPage()
	{
		// True while the next page would still start inside the act's list; otherwise the next
		// act's header follows.
		if ((this.currentPage + 1) * NbPageItems < questsByAct[this.selectedAct].Count)
		{
			DisplayPage(this.selectedAct, this.currentPage + 1);
			return;
		}
		
		// On the final page of the last act with quests nothing happens.
		if (this.selectedAct == questsByAct.Count - 1)
		{
			return;
		}
		
		DisplayPage(this.selectedAct + 1, -1);
	}
	
	/// <summary>
	/// Chapter flag was clicked, display new act on big page.
	/// </summary>
	/// <param name="act">The act this page is for.</param>
	private void OnChapterFlagClicked(int act)
	{
		// A disabled flag, of an act without quests, opens nothing.
		if (act < questsByAct.Count)
		{
			DisplayPage(act, -1);
		}
	}	
	
	/// <summary>
	/// Quest item was clicked, display quest detail text and plays its audio.
	/// </summary>
	/// <param name="quest">The quest displayed by the clicked item.</param>
	private void OnQuestItemClicked(Quest quest)
	{
		// Completed quests only speak their title and do not open the detail pane; any title
		// already playing is stopped first.
		if (quest.Completed)
		{
			StopAllCoroutines();
			StartCoroutine(PlayCompletedQuestTitle(quest)); 
			return;
		}
		
		ShowQuestDetail(quest);
	}
	
	/// <summary>
	/// Shows the quest detail.
	/// </summary>
	/// <param name='quest'>
	/// Quest.
	/// </param>
	private void ShowQuestDetail(Quest quest)
	{
		// Stops a completed quest title that may still be playing before the detail opens.
		StopAllCoroutines();
		StopAudio();
		
		SetButtonsActive(false);
		
		questDetailPane.Show(quest);
	}
	
	/// <summary>
	/// Hides the quest detail and goes back to normal.
	/// </summary>
	public void HideQuestDetail()
	{
		StopAudio();
		
		SetButtonsActive(true);
		
		questDetailPane.Hide();
	}
	
	/// <summary>
	/// Plays the completed quest title.
	/// </summary>
	/// <returns>
	/// The completed quest title.
	/// </returns>
	/// <param name='quest'>
	/// Quest.
	/// </param>
	IEnumerator PlayCompletedQuestTitle(Quest quest)
	{
		// The owner might not be ready yet (might still be in the process of loading its image and audio).
		// The UI will fill null references, and this is now the first time that the missing components are demanded to be loaded.
		// Therefore, we must await their loading before continuing.
		yield return StartCoroutine(quest.LoadAudio());

		QuestManager qMan = GameController.Story.QuestMan;
		
		// Plays a random mission word, then the quest title, then a random success word.
		AudioClip[] missionCompleteClips =
		{
			qMan.missionWordClips[Random.Range(0, qMan.missionWordClips.Length)],
			quest.titleAudio,
			qMan.successWordClips[Random.Range(0, qMan.successWordClips.Length)]
		};
		
		// A clip that is still null or loading is waited on one frame at a time. A clip that
		// finished in any state other than Loaded is skipped without being played.
		for(int i = 0; i < missionCompleteClips.Length; i++)
		{
			// wait until clip has finished being (down)loaded
			while (missionCompleteClips[i] == null || missionCompleteClips[i].loadState == AudioDataLoadState.Loading)
			{
				yield return null;
			}
			
			if (missionCompleteClips[i].loadState == AudioDataLoadState.Loaded)
			{
				// play clip
				PlayAudio(missionCompleteClips[i], true);
				// Waits the full length of the clip so the three clips do not overlap.
				yield return new WaitForSeconds(missionCompleteClips[i].length);
			}
		}
	}
}
