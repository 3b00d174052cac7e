/*
 * Runs the tutorial's ball launcher. Update spawns a ball at BallOriginPoint when the static
 * CanSpawnBall allows it, then polls touch or mouse input. Pressing on a layer-5 collider arms the
 * ball (state 1, shrunk, with an ExplodeRange instance), and dragging moves BallPoint along the
 * launch line. Releasing launches the ball (state 2, tag "Ball") and drops the reference. While
 * game time is frozen, input is ignored and the ball slides back to the origin.
 */
using UnityEngine;

public class sc_T_TouchPoint : MonoBehaviour {
    public static bool touching;
    public static Vector2 BallOriginPoint, BallPoint;
    public static bool CanSpawnBall;
    public GameObject Ball;
    public GameObject ExplodeRange;
    public GameObject SoundManager;
    private GameObject MyBall;
    private sc_SoundManager sdManager;

    /// <summary>
    /// The public statics keep their values across scene loads, so they are reset each time this
    /// object wakes.
    /// </summary>
    private void Awake()
    {
        touching = false;
        BallOriginPoint = new Vector2(0f, -3.65f);
        BallPoint = BallOriginPoint;
        CanSpawnBall = true;
        sdManager = SoundManager.GetComponent<sc_SoundManager>();
    }
    // The game's sc_TouchPoint reads sc_God's state and the menu's TouchMode instead.
    protected virtual bool Playing { get { return sc_T_God.GameState == 0; } }
    protected virtual bool TouchMode { get { return sc_T_God.TouchMode; } }
    void Start () {		
	}
	
	void Update () {

        // Input is handled only while the game state is 0 (see Playing).
        if (Playing)
        {
            if (Time.timeScale != 0)
            {
                if (CanSpawnBall)
                {
                    // Clearing the flag allows one ball per allowance; nothing in this class sets
                    // it true again after Awake.
                    MyBall = Instantiate(Ball, BallOriginPoint, Quaternion.identity);
                    CanSpawnBall = false;
                }
                if (MyBall != null)
                {
                    if (TouchMode) { CheckTouch(); }
                    else { CheckMouse(); }
                    if (touching)
                    {
                        if (TouchMode)
                        {
                            // CheckTouch ran just before and clears touching unless exactly one
                            // touch exists, so touches[0] is present here.
                            BallPoint = Camera.main.ScreenToWorldPoint(Input.touches[0].position);
                        }
                        else
                        {
                            BallPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        }
                        // The ball moves only along the launch line: y is pinned to -3.65 and x is
                        // clamped to [-2, 2], so a pointer at x = 3.1 gives 2.
                        BallPoint.y = BallOriginPoint.y;
                        if (BallPoint.x > 2f) { BallPoint.x = 2f; }
                        else if (BallPoint.x < -2f) { BallPoint.x = -2f; }
                    }
                    else
                    {
                        BallPoint = BallOriginPoint;
                    }
                }
                else
                {
                    // With no held ball (launched, or waiting for the next spawn), BallPoint rests
                    // at the origin.
                    BallPoint = BallOriginPoint;
                }
            }
            else
            {
                // Time is frozen, for example by sc_Ads setting timeScale to 0, so the press is
                // dropped and the ball is disarmed.
                BallPoint = BallOriginPoint;

                touching = false;
                if (MyBall != null)
                {
                    MyBall.GetComponent<sc_T_Ball>().state = 0;
                    // The ball moves a fixed 0.15 units per frame regardless of timeScale and
                    // snaps to BallPoint when it overshoots; from x = 1.0 it reaches 0 in seven
                    // frames.
                    if (MyBall.transform.position.x > BallPoint.x)
                    {
                        MyBall.transform.Translate(-0.15f, 0, 0);
                        if (MyBall.transform.position.x < BallPoint.x)
                        {
                            MyBall.transform.position = BallPoint;
                        }
                    }
                    else if (MyBall.transform.position.x < BallPoint.x)
                    {
                        MyBall.transform.Translate(0.15f, 0, 0);
                        if (MyBall.transform.position.x > BallPoint.x)
                        {
                            MyBall.transform.position = BallPoint;
                        }
                    }
                }

            }
        }
    }

    void CheckMouse()
    {
        // The ball arms on a fresh click, or on any held frame while not yet armed, so pressing
        // elsewhere and sliding onto the collider also arms it.
        if (Input.GetMouseButtonDown(0) || (!touching && Input.GetMouseButton(0)))
        {
            if (TouchedButton(Input.mousePosition).collider != null)
            {
                sdManager.PlaySoundEffect(0, 1);

                touching = true;
                sc_T_Ball myBall = MyBall.GetComponent<sc_T_Ball>();
                myBall.state = 1;
                myBall.transform.localScale = new Vector2(.52f, .52f);
                myBall.MyRange = Instantiate(ExplodeRange, MyBall.transform.position, Quaternion.identity);

                
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (touching)
            {
                sdManager.PlaySoundEffect(0, -1);

                touching = false;
                // On launch the ball is placed at the last BallPoint, and clearing MyBall makes
                // Update treat it as gone.
                MyBall.tag = "Ball";
                MyBall.GetComponent<sc_T_Ball>().state = 2;
                MyBall.transform.position = BallPoint;
                MyBall = null;
            }
        }
        else if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y > -2.5f)
        {
            // This branch runs on frames with neither press nor release: dragging an armed ball
            // above world y -2.5 disarms it without launching.
            if (touching)
            {
                touching = false;
                MyBall.GetComponent<sc_T_Ball>().state = 0;
            }
        }
    }

    void CheckTouch()
    {
        // Only a single touch drives the ball; no touch or several touches disarm it in the else
        // branch.
        if (Input.touchCount == 1)
        {
            if (Input.touches[0].phase == TouchPhase.Began || (!touching && (Input.touches[0].phase == TouchPhase.Moved || Input.touches[0].phase == TouchPhase.Stationary)))
            {
                if (TouchedButton(Input.touches[0].position).collider != null)
                {
                    sdManager.PlaySoundEffect(0, 1);

                    touching = true;
                    sc_T_Ball myBall = MyBall.GetComponent<sc_T_Ball>();
                    myBall.state = 1;
                    myBall.transform.localScale = new Vector2(.52f, .52f);
                    myBall.MyRange = Instantiate(ExplodeRange, MyBall.transform.position, Quaternion.identity);
                }
            }
            else if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[0].phase == TouchPhase.Canceled)
            {
                if (touching)
                {
                    sdManager.PlaySoundEffect(0, -1);

                    touching = false;
                    MyBall.GetComponent<sc_T_Ball>().state = 2;
                    MyBall.tag = "Ball";
                    MyBall.transform.position = BallPoint;
                    MyBall = null;

                }
            }
            else if (Camera.main.ScreenToWorldPoint(Input.touches[0].position).y > -2.5f)
            {
                if (touching)
                {
                    touching = false;
                    MyBall.GetComponent<sc_T_Ball>().state = 0;
                }
            }
        }
        else
        {
            if (touching)
            {
                touching = false;
                MyBall.GetComponent<sc_T_Ball>().state = 0;
            }
        }
    }

    RaycastHit2D TouchedButton(Vector2 Pos)
    {
        Ray ray = Camera.main.ScreenPointToRay(Pos);
        // The mask 1 << 5 = 32 limits hits to colliders on layer 5.
        int Layer = 1 << 5;
        // Casts a 2D ray 10 units long from the camera's screen point along the ray direction; on
        // a miss, the returned hit's collider is null.
        RaycastHit2D objectHit = Physics2D.Raycast(ray.origin, ray.direction, 10f, Layer);
        return objectHit;
    }
}
