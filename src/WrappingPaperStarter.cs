/*
 * A click starts DrawGame with DrawGameParams that limit the categories to WrapPaper and pass the
 * spawn point's name. The click event is then marked used.
 */
using Lornevel;
using UnityEngine;
using UnityEngine.EventSystems;

public class WrappingPaperStarter : MonoBehaviour, IPointerClickHandler {
	
	public GameObject spawnPoint;
	
    void OnClick()
    {
        DrawGameParams gp = ScriptableObject.CreateInstance<DrawGameParams>();
        gp.ShowCatagories = new string[]{"WrapPaper"};

        MonoSingleton<GameController>.Instance.StartGame("DrawGame", spawnPoint.name, null, true, gp);
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }
}
