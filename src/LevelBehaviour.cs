/*
 * Endless-runner track. Start lays a row of terrain panels along z and fills them with obstacles
 * and pickups; while running, every panel slides toward −z each frame. When the panel after the
 * front one reaches z ≤ 0, the front one is moved to the back and given a fresh layout.
 * MoveLevelAfterHit jumps the track and pauses movement for a short timeout.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

public class LevelBehaviour : MonoBehaviour
{
    public float Speed = 10;

    public List<GameObject> terrainPrefabs = new List<GameObject>();

    public int numberOfPanelsInLoop = 6;

    public List<GameObject> obstaclePrefabs = new List<GameObject>();
    public GameObject bigObstaclePrefab;

    private readonly List<GameObject> terrainParts = new List<GameObject>();

    /// <summary>
    /// Panel whose arrival at z ≤ 0 triggers the next recycle; starting at 1 makes panel 0 the
    /// first one recycled.
    /// </summary>
    private int indexSecondPart = 1;

    public float lengthLevelPart = 10;

    private Vector3 endPos = Vector3.zero;

    private bool isFirstPanels = true;

    private readonly int frequencyOfBigObstacle = 10;
    private int bigObstacleCounter = 0;

    private readonly int _obstaclesPerTerrainPart = 3;
    private readonly int _pickupsPerTerrainPart = 3;
    public GameObject pickupPrefab;

    private bool hasHittedObstacle;

    public bool startRunning { get; set; }

    private readonly float moveTimeAfterHit = 0.05f;
    private readonly float moveAmountAfterHit = 1.5f;

    private float invincibleTimer = 0;
    public float invicibleMaxTime { get; private set; }

    /// <summary>
    /// Each entry is (lane x, z offset from the panel): lanes −1.5, 0 and 1.5 at offsets 0, +5 and
    /// −5, so index = row·3 + lane.
    /// </summary>
    private readonly List<Vector2> possibleSpawnPositions = new List<Vector2>();

  // Use this for initialization
  void Start () {
        invicibleMaxTime = 0.1f;
        possibleSpawnPositions.Add(new Vector2(-1.5f, 0));
        possibleSpawnPositions.Add(new Vector2(0f, 0));
        possibleSpawnPositions.Add(new Vector2(1.5f, 0));
        possibleSpawnPositions.Add(new Vector2(-1.5f, 5));
        possibleSpawnPositions.Add(new Vector2(0f, 5));
        possibleSpawnPositions.Add(new Vector2(1.5f, 5));
        possibleSpawnPositions.Add(new Vector2(-1.5f, -5));
        possibleSpawnPositions.Add(new Vector2(0f, -5));
        possibleSpawnPositions.Add(new Vector2(1.5f, -5));

        float Zoffset = 0;

        // With 6 panels of length 10 they sit at z = 0, 10, …, 50, and endPos becomes z = 50.
        for(int i = 0; i < numberOfPanelsInLoop; i++)
        {
            // isFirstPanels is still true while AddObstacles runs for i = 0 and 1, so only those
            // two panels get the pickup-only layout.
            if (i > 1)
            {
                isFirstPanels = false;
            }

            // The first terrainPrefabs.Count panels use the prefabs in order, and any later ones
            // use a random prefab.
            int index = i < terrainPrefabs.Count ? i : Random.Range(0, terrainPrefabs.Count);
            terrainParts.Add(Instantiate(terrainPrefabs[index], new Vector3(0, 0, Zoffset), Quaternion.identity));

            AddObstacles(i);

            Zoffset += lengthLevelPart;
        }
        
        endPos = new Vector3(0,0,Zoffset - lengthLevelPart);
    }
    // Update is called once per frame
    void Update () {

        if (hasHittedObstacle)
        {
            return;
        }

        if (!startRunning)
        {
            return;
        }

       MoveLevel();


    }

    void MoveLevel()
    {
        if (startRunning)
        {
            for (int i = 0; i < terrainParts.Count; i++)
            {
                // Subtracting the current x and y zeroes them, so each panel stays at x = y = 0
                // while z drops by Speed·deltaTime.
                terrainParts[i].transform.position -= new Vector3(
                    terrainParts[i].transform.position.x,
                    terrainParts[i].transform.position.y, Speed * Time.deltaTime);
            }

            // Example with 6 panels: when panel 1 reaches z = −0.2, panel 0 goes to 50 + (−0.2) =
            // 49.8, one length behind panel 5 at 39.8. When the watched index is 0, the last panel
            // is the one moved.
            if (terrainParts[indexSecondPart].transform.position.z <= 0)
            {
                int index = indexSecondPart;
                if (index == 0)
                {
                    index = numberOfPanelsInLoop - 1;

                    terrainParts[index].transform.position = new Vector3(endPos.x, endPos.y,
                        endPos.z + terrainParts[0].transform.position.z);
                }
                else
                {
                    index--;
                    terrainParts[index].transform.position = new Vector3(endPos.x, endPos.y,
                        endPos.z + terrainParts[index + 1].transform.position.z);
                }

                AddObstacles(index);
                ChangeIndex();
            }
        }
    }

    void ChangeIndex()
    {
        indexSecondPart++;

        if (indexSecondPart > numberOfPanelsInLoop - 1)
        {
            indexSecondPart = 0;
        }
    }

    void AddObstacles(int terrainIndex)
    {
        // Counts every layout, including Start's, so the big obstacle comes on the 10th, 20th …
        // call.
        bigObstacleCounter++;
        var terrainPart = terrainParts[terrainIndex];

        // Clears only children tagged Cube from this panel's previous use.
        foreach (Transform obj in terrainPart.transform)
        {
            if (obj.tag == "Cube")
            {
                Destroy(obj.gameObject);
            }
        }

        if (isFirstPanels)
        {

            // Starting at 3 skips the three offset-0 positions.
            for (int i = 3; i < possibleSpawnPositions.Count; i++)
            {
                AddPrefabToTerrain(pickupPrefab, terrainPart, i);
            }

        }else if ( (bigObstacleCounter % frequencyOfBigObstacle) == 0)
        {
            Vector3 position = new Vector3(0, 0, terrainPart.transform.position.z);
            AddPrefabToTerrain(bigObstaclePrefab, terrainPart, position);


            // The x = 0 positions at offsets 0, +5 and −5.
            int[] pickupPositions = new int[3] {1, 4, 7 };

            for (int i = 0; i < pickupPositions.Length; i++)
            {
                AddPrefabToTerrain(pickupPrefab, terrainPart, pickupPositions[i]);
            }

        }else{

            //well some random positions
            int[] arr = Enumerable.Range(0, possibleSpawnPositions.Count).OrderBy(x => Random.Range(0, possibleSpawnPositions.Count)).ToArray();

            //can not accept mulitple obstacles on the same height
            float yHeight = 0;
            
            // arr is a random order of the nine indices, and index walks through it, so pickups
            // never reuse an obstacle's position.
            bool firstTime = true;
            int index = 0;
            // Only the last obstacle can be redrawn. This happens when the first two share a z
            // offset, and then it repeats until its offset differs. Example order 3, 5, 4, 0:
            // obstacles land on 3 and 5 (both +5), 4 is drawn and skipped, and the third obstacle
            // lands on 0.
            for (int i = 0; i < _obstaclesPerTerrainPart; i++)
            {
                //look for a unique height
                var pos = 0;
                float sizeY = 0;
                do
                {
                    pos = arr[index];
                    sizeY = possibleSpawnPositions[pos].y;
                    index++;
                    firstTime = (i == 0) ? true : yHeight == sizeY && firstTime;
                } while (i == _obstaclesPerTerrainPart -1 && firstTime);

                yHeight = sizeY;
                AddPrefabToTerrain(obstaclePrefabs[Random.Range(0, obstaclePrefabs.Count)], terrainPart, pos);
            }



            // Random.Range(0, 10) is even half the time, giving 3 or 4 pickups, cut short if the
            // nine positions run out.
            var amountOfPickups = _pickupsPerTerrainPart + ((Random.Range(0, 10) % 2 == 0) ? 1 : 0);
            for (int i = 0; i < amountOfPickups && index < possibleSpawnPositions.Count; i++)
            {
                var pos = arr[index];
                index++;
                AddPrefabToTerrain(pickupPrefab, terrainPart, pos);

            }
        }

        
    }

    void AddPrefabToTerrain(GameObject prefab,GameObject terrain,int positionIndex)
    {
        // The Vector2's y becomes a z offset from the panel's current z.
        Vector3 position = new Vector3(possibleSpawnPositions[positionIndex].x, 0, possibleSpawnPositions[positionIndex].y + terrain.transform.position.z);
        AddPrefabToTerrain(prefab, terrain, position);
    }

    void AddPrefabToTerrain(GameObject prefab, GameObject terrain, Vector3 position)
    {
        var obj = Instantiate(prefab,position, Quaternion.identity);
        // Parented so the object moves with its panel.
        obj.transform.parent = terrain.transform;
    }

    public void MoveLevelAfterHit()
    {
        // Jumps every panel moveAmountAfterHit further along −z, zeroing x and y again, and pauses
        // Update until the timeout ends.
        for (int i = 0; i < terrainParts.Count; i++)
        {
            terrainParts[i].transform.position -= new Vector3(
                terrainParts[i].transform.position.x,
                terrainParts[i].transform.position.y, moveAmountAfterHit);
        }

        hasHittedObstacle = true;
        invincibleTimer = 0;
        StartCoroutine(StartTimeOutAfterHit());
    }

    IEnumerator StartTimeOutAfterHit()
    {
        // Each step adds one frame's deltaTime but waits moveTimeAfterHit. At 60 fps it takes
        // about 6–7 steps to pass 0.1, roughly 0.3 s of pause.
        while (invincibleTimer < invicibleMaxTime)
        {
            invincibleTimer += Time.deltaTime;
            yield return new WaitForSeconds(moveTimeAfterHit);
        }

        hasHittedObstacle = false;
    }

}
