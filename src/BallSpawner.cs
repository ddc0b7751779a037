/*
 * Keeps one inactive pooled instance of each ball prefab and hands them out as spawns.
 * SpawnFirstBall must run first in a round: it clears the pool, drops the chosen start ball at the
 * bottom point and resets the order counter. Each later SpawnBallAtTop call spawns the next unused
 * prefab at a random point between the two top markers, then picks at random once every prefab has
 * been used. Top spawns go through the shared ceiling, which lets them fall in from above.
 */
using UnityEngine;
using System;

public class BallSpawner : MonoBehaviour {

    [Header("Order should be in difficulty")]
    public GameObject[] ballsPrefab;
    public int startBall;
    public Transform leftSpawn, rightSpawn, bottomSpawn;
    public BouncyBallCeiling ceiling;

    /// <summary>
    /// Filled in Awake, so spawn calls made before Awake would fail on a null array.
    /// </summary>
    private BouncyBall[] balls = null;
    private int ballIndex;    
    private readonly float SideWaysForceAtSpawn = 3f;
    /// <summary>
    /// Starts at -1 so that no index matches it before the first spawn.
    /// </summary>
    private int lastSpawnedBall = -1;
    
    void Awake () {
        PrepareBalls();
    }

    void PrepareBalls(){
        balls = new BouncyBall[ballsPrefab.Length];
        for (int i = 0; i < ballsPrefab.Length; i++)
        {
            balls[i] = Instantiate<GameObject>(ballsPrefab[i]).GetComponent<BouncyBall>();
            balls[i].gameObject.SetActive(false);
            // Parenting to the spawner keeps the pooled balls under it in the hierarchy.
            balls[i].transform.parent = transform;
        }
	}

    public void SpawnFirstBall()
    {
        ballIndex = 0;
        for (int i = 0; i < ballsPrefab.Length; i++)
            balls[i].gameObject.SetActive(false);
        SpawnBall (startBall, bottomSpawn.position,false,0);
        // The skip in SpawnBallAtTop only checks after an increment, so it can never reach index
        // 0; the start ball 0 is stepped past here instead.
        if (startBall == 0)
            ballIndex = 1;
    }

    public void SpawnBallAtTop()
    {
        float val = UnityEngine.Random.Range(0f, 1f);
        float sideways = UnityEngine.Random.Range(-SideWaysForceAtSpawn, SideWaysForceAtSpawn);
        Vector3 spawnPos = Vector3.Lerp(leftSpawn.position, rightSpawn.position, val);
        if (ballIndex >= balls.Length)
        {
            int randomBallIndex = UnityEngine.Random.Range(0, balls.Length);
            // Rerolls a repeat of the last ball to its neighbour: with 3 balls, last 2 and a roll
            // of 2, it becomes (2+1)%3 = 0.
            if (randomBallIndex == lastSpawnedBall && balls.Length > 1)
                randomBallIndex = (randomBallIndex + 1) % balls.Length;
            SpawnBall(randomBallIndex, spawnPos, true, sideways);
        }
        else
        {
            SpawnBall(ballIndex, spawnPos, true, sideways);
            ballIndex++;
            // The first ball is already in play, so its index is passed over.
            if (ballIndex == startBall)
                ballIndex++;
        }
    }

    private void SpawnBall(int index, Vector3 position,bool needToGoThroughCeiling = false,float sidewayForce = 0)
    {
        BouncyBall ball = balls[index];
        // ResetBall clears the velocity and click count, so the pooled ball starts fresh.
        ball.ResetBall();
        ball.InCeiling = needToGoThroughCeiling;
        if(needToGoThroughCeiling)
            ceiling.MakeColliderGoThroughCeiling(ball.Collider);
        ball.gameObject.SetActive(true);
        ball.transform.position = position;
        ball.AddForceImpusle(new Vector2(sidewayForce, 0));
        lastSpawnedBall = index;
    }
}
