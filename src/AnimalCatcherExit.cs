/*
 * Spawns a mouse at the exit's escape point and passes it the game system and the given
 * intelligence. It then sends the mouse toward the exit's point on the map, gives it ExitCrossRoad
 * as its current crossroad and registers it with the game system. ExitCrossRoad is hidden in the
 * inspector, so it must be assigned in code before SpawnMouse is called.
 */
using UnityEngine;

public class AnimalCatcherExit : MonoBehaviour
{
    [SerializeField] private GameObject _mousePrefab;
    [SerializeField] private Transform _exitPosition;
    [SerializeField] private Transform _pointOnMap;

    [HideInInspector] public AnimalCatcherCrossRoad ExitCrossRoad;

    public AnimalCatcherGameSystem GameSystem;

    public Vector3 PosToGoToWhenEscaping
    {
        get { return _exitPosition.position; }
    }

    public Vector3 NodeOnMapPosition
    {
        get { return _pointOnMap.position; }
    }

    public void SpawnMouse(float intelligence)
    {
        GameObject mouse = Instantiate(_mousePrefab, PosToGoToWhenEscaping, Quaternion.identity);
        AnimalCatcherMouse mouseComp = mouse.GetComponent<AnimalCatcherMouse>();
        mouseComp.GameSystem = GameSystem;
        mouseComp.intelligence = intelligence;
        mouseComp.MoveToPosition(_pointOnMap.position);
        mouseComp.CurrentCrossRoad = ExitCrossRoad;
        mouseComp.transform.parent = GameSystem.transform;
        GameSystem.AddMouse(mouseComp);
    }
}
