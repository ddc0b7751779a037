/*
 * Shows one to three container fill stages from the container actor's disposed-bag count,
 * rechecked at Start and on each backpack change.
 */
using Lornevel;
using UnityEngine;

public class GarbageContainerStatesChanger : MonoBehaviour {
  public GameObject firstState;
  public GameObject secondState;
  public GameObject thirdState;

  public void Start()
  {
    SetGarbageContainerState();
  }

  private void SetGarbageContainerState()
  {
    var state = GetComponent<ActorInfo>().Actor.State;
    double disposedBags = state.GetNumber(GarbageContainer.DisposedBagsProp);

    firstState.SetActive(disposedBags >= 1);
    secondState.SetActive(disposedBags >= 2);
    // The comparison is strict, so the third stage appears only from four disposed bags; three
    // bags show two stages.
    thirdState.SetActive(disposedBags > 3);
  }

  private void Awake() {
    Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
  }
  
  private void OnDestroy() {
    Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
  }
  private void OnBackPackChanged() {
    SetGarbageContainerState();
  }

}
