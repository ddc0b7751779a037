/*
 * Drives the catapult arm. It spawns a kinematic ball as a child of the scoop, turns the arm while
 * the fire button's shooting flag is set, and throws the ball with an impulse once the arm passes
 * the limiter that the player drags. After a throw, the arm swings back to zero, spawns the next
 * ball and sets canShoot again. A drag begins when a mouse press raycasts onto a "limit"-tagged
 * collider, and sideways mouse motion then turns the limiter. Every throw takes one off
 * CatapultsGame.ballsLeft, and the camera follows the ball held in the static b.
 */
using UnityEngine;

public class CatapultsScoop : MonoBehaviour {

    //attached to GameObject "scoop"

    public static Transform mCam;
    public GameObject ball;
    public GameObject limiter;
    public static bool canShoot;
    public static bool shooting;
    public float limiterLength = 1.0f;
    public float limiterThickness = 0.2f;
    private Vector3 bPos;
    public static GameObject b;
    public float launchRotationStartSpeed = 10.0f;
    public int shootForce = 20000;
    public GameObject FireButton;
    public static bool resetCam;
    private bool resetCat;
    public bool useLimit;

    private float launchRotationIncrement;
    public float limitAngle;

    public float rAngle; //gibt Zeigerneigung an

    void Awake()
    {
        // Requires an object tagged "cam" that has a Camera. Update raycasts through it, and OnGUI
        // reads its x position.
        mCam = GameObject.FindWithTag("cam").transform;

        bPos = GameObject.Find("ballstart").transform.position;
        FireButton = GameObject.Find("FireButton");
    }

    void Start()
    {
        rAngle = 0;
        launchRotationIncrement = launchRotationStartSpeed;
        canShoot = true;
        bPos = GameObject.Find("ballstart").transform.position;
        SpawnBall();
       
        // Runs after SpawnBall and recounts the walls and balls for the scene this scoop is in,
        // including after a level load.
        GameObject.Find("game").GetComponent<CatapultsGame>().ResetGame(); //Reset game
    }

	void Update()
	{
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = mCam.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                if (hit.collider.gameObject.tag == "limit")
                {
                    useLimit = true;
                }
            }

        } //if mouse down


        // Dragging right lowers limitAngle, which is kept between -130 and 90 and applied as the
        // limiter's x rotation with y fixed at 270.
        if (Input.GetMouseButton(0) && useLimit)
        {
            //wenn der limiter gezogen wird: ziehe den Strich nach rechts/links

            limitAngle -= 2000 * Input.GetAxis("Mouse X") * Time.deltaTime;

            if (limitAngle > 90)
                limitAngle = 90;

            if (limitAngle < -130)
                limitAngle = -130;

            limiter.transform.rotation = Quaternion.Euler(limitAngle, 270, 0);
        }

        if (Input.GetMouseButtonUp(0))
        {
            useLimit = false;
        }

        if (shooting)
        {
            // The limiter is checked before this frame's rotation, so the ball leaves at the angle
            // the arm reached in the previous frame.
            if (IsScoopPassedLimiter())
            {
                ScoopHitLimitter();
            }

            if (rAngle < 170)
            {
                // The step grows by 15 every frame, so the arm speeds up: from a start of 10, the
                // first frame turns 25*dt degrees and the second 40*dt. If the limiter is never
                // passed, the arm halts near 170 with shooting still set.
                launchRotationIncrement += 15.0f;

                rAngle += launchRotationIncrement * Time.deltaTime; //rotationswinkel

                transform.rotation = Quaternion.Euler(rAngle, 90, 0);
            }
        }//if Shooting
        
        //Reset the catapult to its original angle

        if (resetCat)
        {
            // Swings back at 150 degrees per second. The final branch snaps to exactly zero,
            // restores the start speed and spawns the next ball.
            if (rAngle > 0)
            {
                transform.rotation = Quaternion.Euler(rAngle, 90, 0);
                rAngle -= 150 * Time.deltaTime;

            }
            else
            {
                transform.rotation = Quaternion.Euler(0, 90, 0);
                rAngle = 0;
                launchRotationIncrement = launchRotationStartSpeed;
                resetCat = false;
                canShoot = true;
                SpawnBall();
                canShoot = true;
            }
        }
	} //Update

    Vector3 AngleToDir(float deg)
    {
        float rad = .0174532924f * deg;
        // Returns the unit vector in the XY plane for an angle in degrees; for example, 0 gives
        // (1,0,0).
        return new Vector3(Mathf.Cos(rad), Mathf.Sin(rad), 0);
    }

    bool IsScoopPassedLimiter()
    {
        Vector3 projectedPointOnLimiter = limiter.transform.position;


        // The limiter's far end lies limiterLength from its pivot, at limitAngle plus 90 degrees.
        Vector3 endOfLimiterPos = projectedPointOnLimiter + AngleToDir(limitAngle + 90) * limiterLength;
        Debug.DrawLine(projectedPointOnLimiter, endOfLimiterPos, Color.yellow);

        // The arm direction turns with rAngle: it points along -x at 0 and along +y at 90.
        Vector3 catapultPosition = AngleToDir(-rAngle + 180);
        Vector3 scoopPos = transform.position;
        Vector3 endPointOnCatapult = scoopPos + catapultPosition;
        Debug.DrawLine(scoopPos, endPointOnCatapult, Color.white);

        // The far end is pushed out by limiterThickness, at right angles to the line from the
        // scoop to that end, so the arm counts as touching a little early.
        Vector3 orthogonal = Quaternion.AngleAxis(90, Vector3.forward) * (endOfLimiterPos - scoopPos).normalized; 

        Vector3 extendedEndOfLimiter = endOfLimiterPos + orthogonal * limiterThickness;

        Debug.DrawLine(endOfLimiterPos, extendedEndOfLimiter, Color.cyan);

        Debug.DrawLine(scoopPos, extendedEndOfLimiter, Color.red);

        float angle = Vector3.SignedAngle(catapultPosition, extendedEndOfLimiter - scoopPos, Vector3.forward);

        // A signed angle of zero or more about +z, measured from the arm to the widened limiter
        // end, counts as having passed it.
        return angle >= 0;
    }

    void ScoopHitLimitter()
    {

        shooting = false;
        resetCat = true;
        launchRotationIncrement = 15f;

        // Freeing the ball from the arm before turning physics on lets it fly on its own.
        // AddRelativeForce pushes along the ball's own y axis.
        b.transform.parent = null;

        var rb = b.GetComponent<Rigidbody2D>();
        rb.isKinematic = false;

        rb.AddRelativeForce(new Vector2(0, shootForce), ForceMode2D.Impulse);

        // The trail only draws in flight, because SpawnBall sets its time to 0.
        b.GetComponent<TrailRenderer>().time = 0.3f;

        CatapultsGame.ballsLeft--; //remove ball from list
    }

    void SpawnBall()
    {
        // Parented to the scoop, the kinematic ball rides the arm as it turns. b now points to
        // this new ball, which CatapultsFire hands to the camera as its focus.
        b = Instantiate(ball, bPos, Quaternion.identity, transform) as GameObject;
        b.GetComponent<Rigidbody2D>().isKinematic = true;

        b.GetComponent<TrailRenderer>().time = 0f;
    } //void SpawnBall

    void OnGUI()
    {
        if (FireButton != null)
        {
            // The fire button shows only while the camera is at or left of x 0 and balls remain.
            // If the reference is missing, it is looked up under "Panel" on the next GUI call.
            if (mCam.position.x <= 0 && CatapultsGame.ballsLeft > 0)
            {
                FireButton.SetActive(true);
            }
            else
            {
                FireButton.SetActive(false);
            }

        }
        else
        {
            FireButton = GameObject.Find("Panel").FindChild("FireButton");
        }

    }

} //CatapultsScoop
