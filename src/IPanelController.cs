/// <summary>
/// Panel behavior flags read by the UI controller; CallbackOnExit is told when the panel closes.
/// </summary>
public interface IPanelController
{
  void OnExitClicked();
  void StopAudio();
  void UpdateScreenSize();
  bool IsOverlay { get; }
  bool BlurBackground { get; }
  bool CanBeClosedWithEsc { get; }
  bool BlockBackgroundMouseClicks { get; }
  bool CreateAsFirstChildOfCanvas { get; }
  System.Action<IPanelController> CallbackOnExit { get; set; }
}
