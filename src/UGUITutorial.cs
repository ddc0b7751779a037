using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Lornevel;
using Lornevel.UI;
using Lornevel.Story;
using Lornevel.Loca;
using System.Linq;

public class TutorialImageContainer : MonoBehaviour
{
  public Sprite[] Images;
  public Sprite[] StoryImages;
}

/// <summary>
/// Tutorial slideshow; page images come from a downloaded asset bundle and page text from
/// localization keys "&lt;prefix&gt;_&lt;index&gt;".
/// </summary>
public class UGUITutorial : UGUIBasePanelController
{
  public override bool DestroyOnClose { get { return true; } }
  public override bool BlockBackgroundMouseClicks { get { return true; } }
  public override bool BlurBackground { get { return true; } }

  public Text textLabel;
  public Image image;

  private Sprite[] _images;

  public Button nextButton;
  public Button prevButton;
  public Button exitButton;
  public Button okButton;

  private int _currentIndex = 0;
  private bool _firstTime = true;
  private string _locaPrefix = string.Empty;

  public void Open()
  {
    // Controls and image stay hidden until the images have loaded.
    PreloadedSetup();
    // Once the tutorial is marked done the exit button appears on every page.
    _firstTime &= !((StoryState)GameController.Story.PlayerState).GetBool("tutorialDone");

    bool isMobile = Application.isMobilePlatform;
    if (isMobile)
    {
      _locaPrefix = "tutorialMobileText";
    }
    else
    {
      _locaPrefix = "tutorialText";
    }

    StartCoroutine(LoadImages(isMobile));
  }

  IEnumerator LoadImages(bool mobile)
  {
    var prefabName = mobile ? "TutorialMobileImages" : "TutorialStandaloneImages";
    string url = string.Format("{0}{1}.assetbundle", PathInfo.AssetbundleBaseURL, prefabName.ToLower());
    GameObject dataObject = null;
    yield return StartCoroutine(AssetBundleManager.Instance.DownloadAssetBundle(url));
    AssetBundle bundle = AssetBundleManager.Instance.GetAssetBundle(url);
    if (bundle != null)
    {
      var request = bundle.LoadAssetAsync<GameObject>(prefabName);
      yield return request;
      dataObject = request.asset as GameObject;

      // Unloading with false keeps the loaded assets alive while the bundle itself is released.
      AssetBundleManager.Instance.Unload(url, false);
    } else {
      Debug.LogWarningFormat("Failed to download {0} via {1}", prefabName, url);
    }

    if (dataObject != null)
    {
      var container = dataObject.GetComponent<TutorialImageContainer>();
      if (container != null)
      {
        _images = container.Images;
        // The story index minus one picks the story image, so the first story name maps to index
        // -1.
        int idx = GlobalNames.StoryNames.ToList().FindIndex(a => a == GameController.Instance.CurrentStoryName) - 1;
        if (idx >= 0 && idx < container.StoryImages.Length)
        {
          var sprite = container.StoryImages[idx];
          // The last tutorial page always shows the image of the current story.
          _images[_images.Length - 1] = sprite;
        }
      }
    }

    // When loading failed _images is still null; only the exit button is shown then.
    if (_images == null)
    {
      exitButton.gameObject.SetActive(true);
      yield break;
    }
    SetupPage();
  }

  private void PreloadedSetup()
  {
    nextButton.gameObject.SetActive(false);
    prevButton.gameObject.SetActive(false);
    okButton.gameObject.SetActive(false);
    exitButton.gameObject.SetActive(false);
    image.gameObject.SetActive(false);
    textLabel.text = string.Empty;
  }

  private void SetupPage()
  {
    nextButton.gameObject.SetActive(true);
    prevButton.gameObject.SetActive(true);
    okButton.gameObject.SetActive(false);
    exitButton.gameObject.SetActive(!_firstTime);
    if (_currentIndex == 0)
      prevButton.gameObject.SetActive(false);
    // The last page swaps next and exit for the OK button.
    if (_currentIndex == _images.Length - 1)
    {
      nextButton.gameObject.SetActive(false);
      exitButton.gameObject.SetActive(false);
      okButton.gameObject.SetActive(true);
    }
    image.gameObject.SetActive(true);
    image.sprite = _images[_currentIndex];

    textLabel.text = TextLocalization.Get(string.Format("{0}_{1}", _locaPrefix, _currentIndex));
  }

  public void OnNextClicked()
  {
    _currentIndex++;
    SetupPage();
  }

  public void OnPrevClicked()
  {
    _currentIndex--;
    SetupPage();
  }

  /// <summary>
  /// Marks the tutorial done and saves the state before the panel closes.
  /// </summary>
  public override void OnExitClicked()
  {
    ((StoryState)GameController.Story.PlayerState).SetBool("tutorialDone", true);
    StateSaveRequest.SaveState((StoryState)GameController.Story.PlayerState);
    Resources.UnloadUnusedAssets();
    base.OnExitClicked();
  }
}

/// <summary>
/// Opens the tutorial after the act-0 cutscene of the current story, or after the intro when the
/// current story is the second story name and the tutorial is not done.
/// </summary>
public class TutorialStarter : MonoBehaviour
{
  void Start()
  {
    Messenger.AddListener(Messages.IntroFinished, OnIntroFinished);
    Messenger.AddListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
  }

  private void OnDisable()
  {
    Messenger.RemoveListener(Messages.IntroFinished, OnIntroFinished);
    Messenger.RemoveListener<string>(Messages.CutsceneEnded, OnCutsceneEnded);
  }

  private void OnCutsceneEnded(string cutscene)
  {
    if (cutscene == string.Format("cutscene_{0}_act0", GameController.Instance.CurrentStoryName.ToLower()))
    {
      UIController.Instance.OpenPanel("Tutorial");
    }
  }

  private void OnIntroFinished()
  {
    if (!((StoryState)GameController.Story.PlayerState).GetBool("tutorialDone") && GameController.Instance.CurrentStoryName == GlobalNames.StoryNames[1])
    {
      UIController.Instance.OpenPanel("Tutorial");
    }
  }
}
