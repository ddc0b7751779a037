using UnityEngine;
using UnityEngine.UI;
using Lornevel.UI;
using Lornevel.Loca;
using Lornevel;

/// <summary>
/// Throw-zone mini-game panel showing lives, score, decorations and win or lose feedback; it is
/// destroyed on close and ignores Esc.
/// </summary>
public class UGUIThrowZonePanelController : UGUIBasePanelController {
  private static readonly float lifeOffset = 43f;

  public GameObject confirmationMessage;
  public GameObject exitButton;
  public GameObject helpButton;
  public GameObject livesBackground;
  public GameObject life;
  public GameObject noLife;
  public GameObject proficiat;
  public GameObject gameOver;
  public GameObject help;
  public Image gameBorderDeco;
  public Image scoreDeco;
  public Image livesDeco;
  public Text scoreValueLabel;

  private ThrowZoneController controller;
  /// <summary>
  /// Looked up by name once and cached; GameObject.Find fails unless an active object named
  /// "ThrowZone" exists.
  /// </summary>
  private ThrowZoneController Controller { 
    get { 
      if (controller == null)
      {
        controller = GameObject.Find("ThrowZone").GetComponent<ThrowZoneController>();
      }
      return controller;
    } 
  }

  private System.Collections.Generic.List<GameObject> listOfLives = new System.Collections.Generic.List<GameObject>();

  public override bool CanBeClosedWithEsc { get { return false; } }
  public override bool DestroyOnClose { get { return true; } }

  /// <summary>
  /// Empty life markers are laid out first, then filled ones on the same positions, so lost lives
  /// show as empty slots.
  /// </summary>
  private void Open()
  {
    confirmationMessage.SetActive(true);
    SetNoLives(Controller.amountOfLives);
    SetLives(Controller.amountOfLives, Controller.amountOfLives);
    SetScore(0, Controller.pointsToScore);
    proficiat.SetActive(false);
    gameOver.SetActive(false);
    help.SetActive(false);
    SetCustomDecoration();
  }

  /// <summary>
  /// Each decoration is shown only when the controller supplies a sprite.
  /// </summary>
  private void SetCustomDecoration()
  {
    gameBorderDeco.gameObject.SetActive(Controller.gameBorder != null);
    if (Controller.gameBorder != null)
    {
      gameBorderDeco.sprite = Controller.gameBorder;
    }

    scoreDeco.gameObject.SetActive(Controller.scoreDecoration != null);
    if (Controller.scoreDecoration != null)
    {
      scoreDeco.sprite = Controller.scoreDecoration;
    }

    livesDeco.gameObject.SetActive(Controller.livesDecoration != null);
    if (Controller.livesDecoration != null)
    {
      livesDeco.sprite = Controller.livesDecoration;
    }
  }

  private void SetNoLives(int lives)
  {
    for (int amountOfLives = 0; amountOfLives < lives; amountOfLives++)
    {
      GameObject lifeObject = Instantiate(noLife);
      lifeObject.transform.SetParent(life.transform.parent);
      // Markers sit lifeOffset units apart, e.g. the third marker is 2 * 43 = 86 units right of
      // the template.
      lifeObject.transform.localPosition = life.transform.localPosition + Vector3.right * amountOfLives * lifeOffset;
      lifeObject.transform.localScale = life.transform.localScale;
      lifeObject.SetActive(true);
    }
  }

  /// <summary>
  /// The lives argument is not used; only currentLives filled markers are created.
  /// </summary>
  public void SetLives(int currentLives, int lives)
  {
    RemoveLifes();
    for (int amountOfLives = 0; amountOfLives < currentLives; amountOfLives++)
    {
      GameObject lifeObject = Instantiate(life);
      lifeObject.transform.SetParent(life.transform.parent);
      lifeObject.transform.localPosition = life.transform.localPosition + Vector3.right * amountOfLives * lifeOffset;
      lifeObject.transform.localScale = life.transform.localScale;
      lifeObject.SetActive(true);
      listOfLives.Add(lifeObject);
    }
  }

  /// <summary>
  /// Destroys the filled markers only; the empty ones from SetNoLives stay.
  /// </summary>
  private void RemoveLifes()
  {
    foreach (GameObject lifeObject in listOfLives)
    {
      Destroy(lifeObject);
    }
  }

  public void SetScore(int score, int pointToScore)
  {
    scoreValueLabel.text = string.Format("{0}/{1}", score, pointToScore);
  }

  public void ShowFeedback(bool won)
  {
    if (won)
    {
      proficiat.SetActive(true);
    }
    else
    {
      gameOver.SetActive(true);
    }
  }

  public void OnExitButtonClicked()
  {
    Controller.SetPlayerDefaultAnimatorController();
    Controller.ExitGame();
    OnExitClicked();
  }

  public void OnQuestionButtonClicked()
  {
    help.SetActive(true);
  }

  public void OnHelpButtonClicked()
  {
    help.SetActive(false);
  }

  /// <summary>
  /// The game starts only after the opening confirmation is dismissed.
  /// </summary>
  public void OnConfirmationClicked()
  {
    confirmationMessage.SetActive(false);
    Controller.StartGame();
  }
}
