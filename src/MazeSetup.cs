/*
 * One maze layout's start, exit, doors and keys, chosen by MazeController.
 */
using UnityEngine;

public class MazeSetup : MonoBehaviour
{
    public GameObject start;
    public GameObject stop;
    public GameObject[] doors;
    public GameObject[] keys;


}
