/*
 * Lists the stories the server returns for the profile and lets the player buy one with coins.
 * Open starts the stories request and subscribes to coin updates; OnDestroy undoes both,
 * cancelling the request only while _requestId is nonzero. OnStoriesReceived rebuilds the grid and
 * names each entry after its story id, so UGUIStoryEntry can pass that name back to
 * OnStoryStartClicked, which looks it up in the stories dictionary. A confirmed price question
 * runs the purchase coroutine, which opens the player panel on success. Holding the next or
 * previous button scrolls the list in FixedUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Networking;
using Lornevel.UI;
using Lornevel.Loca;

/// <summary>
/// Pairs a story name from the server data with the sprite shown behind that story; UGUIStoryPlayer
/// uses it too.
/// </summary>
[Serializable]
public class StoryEntryBackground
{
	public string name;
	public Sprite sprite;
}

public class UGUIStoryController : UGUIBasePanelController
{
	/// <summary>
	/// Amount added to the scrollbar value on each fixed step while a scroll button is held.
	/// </summary>
	private static readonly float scrollSpeed = 0.004f;
    private static readonly string storyCostQuestion = "storyCostQuestion";

	public GameObject storyEntry;
	public GridLayoutGroup storyGrid;
	public ScrollRect dragPanel;
	public Text coinLabel;

	public Scrollbar scrollbar;
    public GameObject quitButton;

	public StoryEntryBackground[] sprites;

	private float scrollAmount;
	/// <summary>
	/// Story JSON keyed by the id string, which is also each grid entry's GameObject name.
	/// </summary>
	private Dictionary<string, JSONObject> stories = new Dictionary<string, JSONObject>();
	/// <summary>
	/// Holds the story chosen in OnStoryStartClicked until the price question is answered, since
	/// the answer callback receives only the panel.
	/// </summary>
	private string selectedId;
	/// <summary>
	/// Nonzero while the stories request is pending; cleared when the response arrives.
	/// </summary>
	private int _requestId;

    public override bool DestroyOnClose
    {
        get
        {
            return true;
        }
    }

    public override bool CanBeClosedWithEsc
    {
        get { return true; }
    }

    public override bool BlockBackgroundMouseClicks
    {
        get
        {
            return true;
        }
    }

    public override bool BlurBackground
    {
        get
        {
            return true;
        }
    }

	public void Open(object param)
	{
		// Get stories from server
		_requestId = MonoSingleton<ProfileMan>.Instance.GetData(
			"child/stories", OnStoriesReceived);

        // Get coins
        Messenger.AddListener<CoinMessageArgs>(
            Messages.CoinsUpdated,
            OnCoinsUpdated);
        // Shows the current count at once, because the listener fires only on later changes.
        SetCoinsLabel();
	}

	protected override void OnDestroy()
    {
        Messenger.RemoveListener<CoinMessageArgs>(
            Messages.CoinsUpdated,
            OnCoinsUpdated);

		// Only a request that is still pending gets cancelled.
		if (_requestId > 0)
		{
			MonoSingleton<ProfileMan>.Instance.CancelRequest(_requestId);
		}

		base.OnDestroy();
	}

    private void OnCoinsUpdated(CoinMessageArgs args)
    {
        SetCoinsLabel();
    }

    private void SetCoinsLabel()
    {
        coinLabel.text =
            $"{MonoSingleton<ProfileMan>.Instance.Profile.NbCoins} {TextLocalization.Get("Coins")}";
    }

	// Receive user stories
	void OnStoriesReceived(ProfileRequestData data)
	{
		// The request is done, so OnDestroy must not cancel it.
		_requestId = 0;

		// Clear current list
		stories.Clear();

		// The children are copied into a list first because detaching them changes the child
		// collection during the loop.
		foreach (Transform child in storyGrid.transform.Cast<Transform>().ToList())
		{
            // Detaching takes the entry out of the grid right away, since Destroy removes the
            // object only at the end of the frame.
            child.parent = null;
			GameObject.Destroy(child.gameObject);
		}

		// On an error the grid and the dictionary stay empty.
		if (data.Error == ProfileErrors.None)
		{
			// Parse the JSON response
			var stories = data.JSON.GetArray("array");
		
			// Go through the story list and add them to the panel,
			// and add to stories dictionary
			foreach (JSONValue story in stories)
			{
				// Add to stories
                this.stories.Add(story.Obj.GetNumber("id").ToString(), story.Obj);

				// Add Initialize a story entry and add to grid
				GameObject element = GameObject.Instantiate(storyEntry) as GameObject;
				// Passing false keeps the prefab's local layout instead of its world position; the
				// next lines reset position, rotation and scale.
				element.transform.SetParent(storyGrid.transform, false);
				element.transform.localPosition = Vector3.zero;
				element.transform.localRotation = Quaternion.identity;
				element.transform.localScale = Vector3.one;
                // The id becomes the entry's name, and UGUIStoryEntry sends this name back as the
                // story key.
                element.name = story.Obj.GetNumber("id").ToString();

				GameObject titleObject = element.transform.Find("Title").gameObject;
				Text titleText = titleObject.GetComponent<Text>();
				titleText.text = story.Obj.GetString("title");

				GameObject backgroundImageObject = element.transform.Find("BackgroundImage").gameObject;
				Image backgroundImage = backgroundImageObject.GetComponent<Image>();
				// Matches the story's name field against the configured sprites; with no match the
				// prefab's own background stays.
				StoryEntryBackground storyEntryBackground = sprites.FirstOrDefault(c => c.name == story.Obj.GetString("name"));
				if (storyEntryBackground != null)
				{
					backgroundImage.sprite = storyEntryBackground.sprite;
				}

				GameObject priceLabelObject = element.transform.Find("PriceLabel").gameObject;
				Text priceLabel = priceLabelObject.GetComponent<Text>();
				priceLabel.text = story.Obj.GetNumber("cost").ToString();
			}
		}

		// Counts the field dictionary, not the local JSON array of the same name.
		Debug.Log($"Received {this.stories.Count} stories");
	}

    private void FixedUpdate()
    {
		// scrollAmount is nonzero only while a next or previous button is held; at 50 fixed steps
		// per second the value moves 0.2 per second.
		if (scrollAmount != 0)
        {
            scrollbar.value += scrollAmount;
        }
	}
	
	public void OnStoryStartClicked(string sender)
    {
		this.selectedId = sender;
        // Puts the cost into the localized question by replacing its placeholder; an id that is
        // not in stories throws here.
        string questionText = TextLocalization
            .Get(storyCostQuestion)
            .Replace("{nbkwetons}", stories[sender].GetNumber("cost").ToString());
        MonoSingleton<UIController>.Instance.OpenPanel(
            "QuestionPanel",
            new QuestionPanelParams { Text = questionText },
            OnCostAnswered);
       // The quit button stays hidden until OnCostAnswered runs.
       this.quitButton.SetActive(false);
	}

    private void OnCostAnswered(IPanelController controller)
    {
        UGUIQuestion question = controller as UGUIQuestion;
        if ((question != null) && (question.Answer == QuestionPanelAnswers.Yes))
        {
            // The purchase uses the id stored when the question opened.
            this.StartCoroutine(PurchaseStory(this.selectedId));
        }
        else
        {
            // Any other answer drops the selection.
            this.selectedId = string.Empty;
        }

        this.quitButton.SetActive(true);
    }

	// Buy a new story
	System.Collections.IEnumerator PurchaseStory(string id)
	{
        Purchase purchase = Purchase.PurchaseStory(id);
        // Polls once per frame until the purchase completes.
        while (!purchase.IsCompleted)
        {
            yield return null;
        }

        PurchaseResult result = purchase.Result;
        switch (result)
        {
		    case PurchaseResult.Success:
				// The story's JSON object becomes the player panel's Open parameter, then this
				// list closes.
				MonoSingleton<UIController>.Instance.OpenPanel("StoryPlayerPanel", stories[id]);
				OnExitClicked ();
				yield break;
        }

        // Every result other than Success ends here with only a warning, and the list stays open.
        Debug.LogWarning($"Failed to purchase the story: {purchase.Result}");
	}


    public void OnNextPressed()
    {
        scrollAmount = scrollSpeed;
    }

    public void OnPreviousPressed()
    {
        scrollAmount = -scrollSpeed;
    }

    public void OnNextReleased()
    {
        // Releasing either button stops the scrolling in FixedUpdate.
        scrollAmount = 0;
    }

    public void OnPreviousReleased()
    {
        scrollAmount = 0;
    }
}
