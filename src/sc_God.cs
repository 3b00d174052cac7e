/*
 * Runs one round: it resets the shared static values, spawns rows of five cubes at the top, speeds
 * the game up as Score rises and steps through the end-of-round screens. Other scripts read and
 * write its static fields, such as Score, CubeSpeed, GameState and the connect-cube flags, and
 * move it along through ChangeGameState, which does each state's setup before storing the new
 * state. During play a falling check cube triggers each new row: CreateCube fills CubeRow with
 * type codes through CreateConnect and CreateOther, and SpawnCube turns them into objects. States
 * 2, 4 and 5 advance on timers, and from state 4 on, taps drive the ad, doubling and scene change.
 */
using UnityEngine;

[System.Serializable]
//遊戲圖片、BGM的container
public class GameSprites {
	
	public Sprite NormalCube, ConnectCube_Off, ConnectCube_On, SpeedCube, CircleCube, BigGear, SmallGear, Explosion, Ball, BackGround;
	public AudioClip BGM;
	public GameObject BackgroundEffect;
	public Color[] colors = new Color[5];

}

public class sc_God : MonoBehaviour {

	/// <summary>
	/// Static, so it must be assigned before this object's Awake, which reads
	/// MainGS.BackgroundEffect.
	/// </summary>
	public static GameSprites MainGS;

	public static int Score = 0;
	//一格0.9
	public static float OriginSpeed = -0.44f, CubeSpeed = -0.44f;

	/// <summary>
	/// inGameConnect selects how CreateConnect places connect cubes: 0, 2 and 4 each have a layout,
	/// and any other value places none.
	/// </summary>
	public static int inGameConnect = 0, openConnect = 0;
	//Connect Cube出現的位置
	public static bool[] ConnectPos = new bool[5];
	//遊戲狀態, 0:game play 1:跳出continue pannel 2:爆炸動畫 3:game over 4:double his points 5:launch ball again
	public static int GameState = 0;
	//Super State
	public static bool powerBall = false;
	//標記要不要開continue ad
	public static bool showContinueAd = false;

	//如果有選擇看ad的話可以Double
	private int getMoney;
	private bool moneyDoubled = false;

	//gear的speed up變數
	private int NextSpeedLevel = 50, NextSpeedCubeLevel = 500;
	/// <summary>
	/// Per-level speed step, shrinking by 0.005 each level: 0.07, 0.065, 0.06 and so on.
	/// </summary>
	private float levelSpeed = 0.07f;

	//Super State的speed up變數
	public float SpeedTimer = 0.0f, returnTimer = 1.0f;
	private float addSpeed = 0.6f;

	//判斷方塊生成的變數§預設連接方塊正常生成
	private bool prevSpawn = true;
	//方塊順序
	private int[] CubeRow = new int[5];
	//設定方塊動畫播到相同位置才生成後方方塊
	private Vector2 origin = new Vector2(0f, 5.5f);
	//方塊array
	public GameObject[] Cubes;
	public GameObject CheckCube;
	//目前檢查哪個方塊
	private GameObject NowCheckCube;
	//紀錄目前生成幾個5方塊行
	private int CubeRowNum0, CubeRowNum1;
	//每5行生成的圓球數
	private int CirclesIn5Rows = 2;

	//是否要切換scene
	private bool ChangeScene = false;
	//每個狀態的時間
	private float stateTimer = 0.0f;
	//滑鼠是否壓到按鈕
	private bool pressed = false;
	//是否打破紀錄
	private bool hitNewRecord = false;
	//是否已按ad按鈕
	private bool ClickedAd = false;

	//ad們
	public GameObject Continue, GameOver, NewRecord, Money, DoubleAd, Reset, BlackCover, ScoreCanvas;

	//生成的實例
	public GameObject ContinueAdInst;
	private GameObject GameOverInst, MoneyInst, DoubleAdInst, NewRecordInst;

	//齒輪轉速§0最左下角大齒輪, 1左上角 2右中大齒輪, 3右下角
	public GameObject[] Gears = new GameObject[4];
	private sc_Rotate[] GearsRotate = new sc_Rotate[4];

	//SoundManager
	public GameObject SoundManager;
	private sc_SoundManager sdManager;
	//為了取真正ad中分數
	private sc_DoubleAdAnim adAnim;
	
	/// <summary>
	/// Static fields keep their values across scene loads, so each round puts these back to their
	/// starting values here, before any Start in the scene runs.
	/// </summary>
	void Awake () {

		Score = 0;
		OriginSpeed = -0.44f;
		//設定連接方塊正常生成
		inGameConnect = 0;
		openConnect = 0;
		ConnectPos = new bool[5];
		GameState = 0;
		powerBall = false;
		showContinueAd = false;

		sc_ExplodeRange.rangeScale = 0.08f;

		if (MainGS.BackgroundEffect != null) {
			Instantiate (MainGS.BackgroundEffect, Vector2.zero, Quaternion.identity);
		}

	}
	
	// Use this for initialization
	void Start () {

		BlackCover.GetComponent<sc_BlackCover> ().Activate (0, 0.016f);

		sdManager = SoundManager.GetComponent<sc_SoundManager> ();

		for(int i=0; i<4; i++){
			GearsRotate[i] = Gears[i].GetComponent<sc_Rotate>();
		}

		CreateCube ();
		NowCheckCube = Instantiate (CheckCube, origin, Quaternion.identity);
	
	}
	
	// Update is called once per frame
	void Update () {

		switch (GameState) {
			
		//0: game play
		case 0:
			{

				//決定是否加速
				if (Score >= NextSpeedLevel) {

					//最多加速到600
					if (NextSpeedLevel <= 600) {
						// Example: at Score 50, OriginSpeed goes from -0.44 to -0.51, the gears
						// change by 0.07 * 90 = 6.3, and levelSpeed drops to 0.065.
						OriginSpeed -= levelSpeed;
						GearsSpeedUp(levelSpeed * 90f);
						levelSpeed -= 0.005f;
					}

					if (NextSpeedLevel <= 300) {
						// Integer division sets the circles per five rows: 2 at level 50, 3 at
						// 100, 4 at 200 and 5 at 300.
						CirclesIn5Rows = 2 + (NextSpeedLevel / 100);
					}

					// NextSpeedLevel rises by only 50 per frame, so a large score jump is worked
					// off one level per frame, each with its own super state.
					NextSpeedLevel += 50;
					powerBall = true;
					StartSuperState ();

				}
				// The countdown ends the super state through SpeedUp(false); addSpeed only grows
				// while no super state is active, so the amount removed always matches the amount
				// added.
				if (SpeedTimer > 0) {
					SpeedTimer -= Time.deltaTime;
					if (SpeedTimer <= 0) {
						SpeedUp (false);
					}
				} else {
					if (Score >= NextSpeedCubeLevel) {
						NextSpeedCubeLevel += 100;
						addSpeed += 0.1f;
					}
				}
				// Recomputed every play frame so the per-frame distance other scripts read follows
				// the frame time.
				CubeSpeed = OriginSpeed * Time.deltaTime;

				// origin.y 5.5 minus 4.6 is 0.9, one cell, so a new row spawns each time the
				// previous one has moved down one cell.
				if (NowCheckCube.transform.position.y <= 4.6f) {
					NowCheckCube.transform.position = origin;
					CreateCube ();
				}
				
			}
			break;
			
		//爆炸前曾暫停遊戲進入 1: Continue
		case 1:
			{
				
			}
			break;
			
		//爆炸前動畫倒數(直接破或看ad直接跳到3) 2: explode
		case 2:
			{

				//狀態要先播完爆炸
				if (showContinueAd) {
					// With a continue ad chosen this waits 0.5 seconds then goes to -1, which
					// closes the continue panel; otherwise 0.8 seconds then state 3. States 1, 3
					// and 6 are not advanced here.
					if (stateTimer < 0.5f) {
						stateTimer += Time.deltaTime;
					} else {
						ChangeGameState (-1);
					}
				} else {
					if (stateTimer < 0.8f) {
						stateTimer += Time.deltaTime;
					} else {
						ChangeGameState (3);
					}
				}

			}
			break;
			
		//間隔 3: game over
		case 3:
			{
			}
			break;
			
		//狀態4: 問是否要看ad再拿5的倍數的積分
		case 4:
			{
				
				if (stateTimer < 0.3f) {
					stateTimer += Time.deltaTime;
				} else {
					ChangeGameState(5);
				}
				
			}
			break;
			
		//狀態5: 問是否要重新launch ball
		case 5:
			{
				
				if (stateTimer < 0.8f)
				{
					stateTimer += Time.deltaTime;
				} else {
					ChangeGameState (6);
				}
				
			}
			break;
			
		//狀態6: 選擇continue或to menu
		case 6:
			{

			}
			break;
			
		}

		//結算畫面才偵測touch
		if (GameState >= 4 && Time.timeScale != 0f) {

			// A press counts only if it also began while this check runs: Began or mouse down sets
			// pressed and the release fires TouchButton, so a touch started before state 4 is
			// ignored.
			if (sc_MenuGod.TouchMode) {
				if (Input.touchCount > 0) {
					if (Input.touches [0].phase == TouchPhase.Began) {
						pressed = true;
					} else if (pressed && Input.touches [0].phase == TouchPhase.Ended) {
						TouchButton (Input.touches [0].position);
						pressed = false;
					} else if (Input.touches [0].phase == TouchPhase.Canceled) {
						pressed = false;
					}
				}
			} else {
				//mouse模式
				if (Input.GetMouseButtonDown (0)) {
					pressed = true;
				} else if (pressed && Input.GetMouseButtonUp (0)) {
					TouchButton (Input.mousePosition);
					pressed = false;
				}
			}
		}

	}

	//改變connect顏色
	public void ConnectFlash () {
		GameObject[] cubes = GameObject.FindGameObjectsWithTag("connectCube");
		foreach (GameObject cube in cubes) {
			cube.GetComponent<sc_Cubes>().Flash(0.5f);
		}
	}

	//切換speed up狀態 true:進入着speed up false:解除
	public void SpeedUp (bool activate){
		// Activating while already active only refreshes SpeedTimer, so speed never stacks.
		// Example: OriginSpeed -0.51 with addSpeed 0.6 becomes -1.11 for returnTimer's one second,
		// then -0.51 again.
		if (activate) {
			if (SpeedTimer <= 0f) {
				OriginSpeed -= addSpeed;
				GearsSpeedUp (45f);
			}
			SpeedTimer = returnTimer;
		} else {
			OriginSpeed += addSpeed;
			GearsSpeedUp (-45f);
			SpeedTimer = 0f;
		}
	}

	/// <summary>
	/// Each gear changes by speed or twice speed with a fixed sign, so a call with the negated
	/// value undoes an earlier call exactly.
	/// </summary>
	private void GearsSpeedUp(float speed){
		//0最左下角大齒輪
		GearsRotate [0].RotateSpeed -= 2 * speed;
		//1左上角
		GearsRotate [1].RotateSpeed += speed;
		//2右中大齒輪
		GearsRotate [2].RotateSpeed += 2 * speed;
		//3右下角
		GearsRotate [3].RotateSpeed -= speed;
	}

	private void StartSuperState (){ 
		sdManager.PlaySoundEffect (5, 1);
		sdManager.PlaySoundEffect (6, 1);
		sc_SoundManager.volume_BGM = 0.3f * sc_SoundManager.OriginVolume;
		sc_SuperCover.targetAlpha = 0.4f;
	}

	//生產方塊
	private void CreateCube () {

		//設定array
		for (int i=0; i<5; i++) {
			CubeRow[i] = 0;
		}

		//產生connect cube, 每3(+1)次
		if (CubeRowNum1 % 3 == 1) {
			// Tried on rows where CubeRowNum1 % 3 is 1. When nothing is placed the counter is set
			// to 0, and SpawnCube's increment makes it 1 again, so the next row retries.
			prevSpawn = CreateConnect();
			//發球
			if (!prevSpawn) {
				CubeRowNum1 = 0;
			}
		}
		//產生O
		//從2顆開始，每pt 100時圓球數量後再增加1個，直到4/5顆 
		//因為在下面CreateOther只招一次，所以要幫如果滿5顆球時要特別生產
		if (CirclesIn5Rows >= 5) {
			CreateOther(2);
		} else {
			// Circle rows within each five: 2 circles on rows 0 and 3, 3 on rows 0, 1 and 3, 4 on
			// every row but 4; at 5 or more, every row gets one.
			int rowIndex = CubeRowNum0 % 5;
			switch (CirclesIn5Rows) {
			case 2:
				{
					if (rowIndex == 0 || rowIndex == 3) {
						CreateOther(2);
					}
				}
				break;
			case 3:
				{
					if (rowIndex <= 1 || rowIndex == 3) {
						CreateOther(2);
					}
				}
				break;
			case 4:
				{
					if (rowIndex != 4) {
						CreateOther(2);
					}
				}
				break;
			}
		}

		//產生類型1, 每4次
		if (CubeRowNum0 % 4 == 3) {
			// Runs after the circle, so the type 1 cube takes one of the columns still empty.
			CreateOther(1);
		}

		SpawnCube ();

	}
	
	//產生Connect
	//target:在confirm=2下不要一方一藍連續出現
	private bool CreateConnect() {

		if (inGameConnect == 0) {

			//在confirm=0時才會隨機生成
			//2個方塊分開出現
			int rand = Random.Range (0, 19);
			// Integer Random.Range excludes 19, so rand is 0 to 18: pairs (0,2), (1,3) and (2,4)
			// get 1 in 19 each, (0,3) and (1,4) 4 in 19 each, and (0,4) 8 in 19; the two cubes are
			// never adjacent.
			if (rand <= 2) {
				CubeRow [0 + rand] = 3;
				CubeRow [2 + rand] = 3;
			} else if (rand <= 6) {
				CubeRow [0] = 3;
				CubeRow [3] = 3;
			} else if (rand <= 10) {
				CubeRow [1] = 3;
				CubeRow [4] = 3;
			} else {
				CubeRow [0] = 3;
				CubeRow [4] = 3;
			}
			return true;

		} else if (inGameConnect == 2) {

			//在confirm=2時判斷有沒有重疊再決定位置
			int num = 0;
			int[] shelf = new int[3];
			// The six shapes are column pairs 0:(0,2), 1:(1,3), 2:(2,4), 3:(0,3), 4:(1,4),
			// 5:(0,4); each column marked in ConnectPos rules out every shape using it.
			bool[] freeShapes = new bool[]{true, true, true, true, true, true};

			if (ConnectPos [0]) {
				freeShapes [0] = false;
				freeShapes [3] = false;
				freeShapes [5] = false;
			}
			if (ConnectPos [1]) {
				freeShapes [1] = false;
				freeShapes [4] = false;
			}
			if (ConnectPos [2]) {
				freeShapes [0] = false;
				freeShapes [2] = false;
			}
			if (ConnectPos [3]) {
				freeShapes [1] = false;
				freeShapes [3] = false;
			}
			if (ConnectPos[4]) {
				freeShapes [2] = false;
				freeShapes [4] = false;
				freeShapes [5] = false;
			}

			for(int i=0; i<6; i++) {
				if(freeShapes[i]) {
					shelf[num] = i;
					num++;
				}
			}

			int newRand = Random.Range (0, num);
			switch (shelf[newRand]){
			case 0:
				CubeRow [0] = 3;
				CubeRow [2] = 3;
				break;
			case 1:
				CubeRow [1] = 3;
				CubeRow [3] = 3;
				break;
			case 2:
				CubeRow [2] = 3;
				CubeRow [4] = 3;
				break;
			case 3:
				CubeRow [0] = 3;
				CubeRow [3] = 3;
				break;
			case 4:
				CubeRow [1] = 3;
				CubeRow [4] = 3;
				break;
			case 5:
				CubeRow [0] = 3;
				CubeRow [4] = 3;
				break;
			}
			return true;

		} else if (inGameConnect == 4) {

			//在confirm=4時一定有一方
			for (int i=0; i<5; i++) {
				// Only the first free column from the left gets a single connect cube.
				if(!ConnectPos[i]) {
					CubeRow[i] = 3;
					break;
				}
			}
			return true;
		}
		return false;
	}

	//產生其它
	//本來分開是因為要從剩下的位置隨機生產，但不會有這樣的情形所以統一1, 2生產這兩個方塊
	private void CreateOther(int type) {

		int i; 
		int num = 0;
		int[] shelf = new int[5];

		//先計算剩下幾格
		for (i=0; i<5; i++) {
			// Example: with connect cubes in columns 0 and 4, shelf gets 1, 2, 3 and num is 3, so
			// one of those three receives the type.
			if(CubeRow[i] == 0) {
				shelf[num] = i;
				num++;
			}
		}
		//在剩下的位置之中隨機生產一個方塊
		int rand = Random.Range (0, num);
		CubeRow [shelf [rand]] = type;
	}

	private void SpawnCube() {
		
		for (int i=0; i<5; i++) {
			//把status數字轉成實際方塊
			if (CubeRow [i] == 3) {
				// CubeRow values index Cubes directly, so Cubes needs at least four prefabs; x
				// runs from -1.8 to 1.8 for columns 0 to 4. Only connect cubes are told their
				// column.
				GameObject gameObj = Instantiate (Cubes [CubeRow [i]], new Vector2 ((i - 2) * 0.9f, origin.y), Quaternion.identity);
				gameObj.GetComponent<sc_Cubes> ().pos = i;
				gameObj.GetComponent<sc_Cubes> ().GM = gameObject.GetComponent<sc_God> ();
			} else {
				GameObject gameObj = Instantiate (Cubes [CubeRow [i]], new Vector2 ((i - 2) * 0.9f, origin.y), Quaternion.identity);
				gameObj.GetComponent<sc_Cubes> ().GM = gameObject.GetComponent<sc_God> ();
			}
		}
		CubeRowNum0++;
		CubeRowNum1++;

	}

	//切換遊戲狀態
	public void ChangeGameState(int state){

		//關掉continue pannel
		switch (state){
		// Closes the continue panel through the instance created in case 1.
		case -1: {
				ContinueAdInst.GetComponent<sc_ContinueAd>().anim.SetInteger("Yes_or_No", -2);
			} break;

		case 0: {
				sc_SoundManager.volume_BGM = sc_SoundManager.OriginVolume;
				sc_TouchPoint.CanSpawnBall = true;
			} break;

		case 1: {
				sc_SoundManager.volume_BGM = 0.3f * sc_SoundManager.OriginVolume;
				ContinueAdInst = Instantiate (Continue, Vector2.zero, Quaternion.identity);
				ContinueAdInst.GetComponent<sc_ContinueAd> ().God = gameObject;
				sdManager.PlaySoundEffect (8, 1);
			} break;

		case 2: {
				sc_SoundManager.volume_BGM = 0.5f * sc_SoundManager.OriginVolume;
				//只有沒看continue ad才開始播放爆炸聲
				if (GameState == 0) {
					sdManager.PlaySoundEffect (8, 1);
				}
				if (!showContinueAd) {
					SaveScoresMoney (true, true);
				}
				GameOverInst = Instantiate (GameOver, new Vector2 (0f, 1f), Quaternion.identity);
				//若有最高速狀態就清除掉
				if (SpeedTimer > 0f) {
					SpeedUp (false);
				}
				// One coin per 50 points, rounded down: Score 275 gives 5.
				getMoney = Score / 50;
			} break;

		case 3: {
				SaveScoresMoney (true, true);
				//如果該場打破紀錄
				if (hitNewRecord || Score > PlayerPrefs.GetInt ("HighestScore")) {
					NewRecordInst = Instantiate (NewRecord, new Vector2 (0f, 1.5f), Quaternion.identity);
				}

				//拿金幣
				MoneyInst = Instantiate (Money, new Vector2 (0.45f, -0.6f), Quaternion.identity);
				MoneyInst.GetComponent<sc_GainMoneyText> ().outputMoney (getMoney);
			} break;

		case 4: {
				DoubleAdInst = Instantiate (DoubleAd, new Vector2 (0f, -1f), Quaternion.identity);
				// Shows the amount Double() will grant: 5 coins become 5 * 2 + 1 = 11.
				DoubleAdInst.GetComponent<sc_DoubleText> ().printText ((getMoney * 2 + 1).ToString ());
				DoubleAdInst.GetComponentInChildren<sc_DoubleAdAnim> ().God = gameObject;
				adAnim = DoubleAdInst.GetComponentInChildren<sc_DoubleAdAnim> ();
			} break;

		case 5: {
				// Uses adAnim set in case 4, so state 5 must follow state 4.
				if (adAnim.state == -1) {
					adAnim.state = 0;
				}
				Instantiate (Reset, new Vector2(0f,-2.2f), Quaternion.identity);
			} break; 
		}
		// The new state is stored last so the cases above can still read the previous one; case 2
		// plays the explosion sound only when coming straight from play.
		stateTimer = 0f;
		GameState = state;
	}

	public void Double() {
		moneyDoubled = true;
		getMoney = getMoney * 2 + 1;
		MoneyInst.GetComponent<sc_GainMoneyText>().outputMoney(getMoney);
		SaveScoresMoney (false, true);
		GameOverInst.GetComponent<sc_Lerp>().moving = false;
		GameOverInst.transform.Translate(0f, -0.6f, 0f);
		ScoreCanvas.transform.Translate(0f, -0.6f, 0f);
		MoneyInst.transform.Translate(0f, -0.7f, 0f);

		if (NewRecordInst != null) {
			NewRecordInst.transform.Translate (0f, -0.6f, 0f);
		}

		Destroy(DoubleAdInst.gameObject);
	}

	private void SaveScoresMoney(bool save_score, bool save_money) {

		//有刷新至高分時
		if (save_score) {
			// The cached high score in sc_MenuGod is updated along with PlayerPrefs, so a later
			// call in the same round compares against the new value.
			if (Score > sc_MenuGod.HighestScore) {
				hitNewRecord = true;
				sc_MenuGod.HighestScore = Score;
				PlayerPrefs.SetInt ("HighestScore", Score);
				PlayerPrefs.Save ();
			}
		}

		//是否要存錢
		if (save_money) {
			if (getMoney > 0) {
				int money = sc_MenuGod.TotalMoney + getMoney;
				PlayerPrefs.SetInt ("TotalMoney", money);
				PlayerPrefs.Save ();
			}
		}
	}

	//以下变量用於檢測touch
	private void TouchButton (Vector2 Pos) {
		//強迫touch Game Over當下定案
		if (!ChangeScene) {
			//射線初始化§設定detect的layer(mask) = sometouch
			Ray ray = Camera.main.ScreenPointToRay (Pos);
			// Same layer 5 mask that sc_ContinueAd uses for its buttons.
			int layer = 1 << 5;
			//射線偵測hit資訊
			RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction, 10f, layer);
			//成功偵測touch
			if (hit.collider != null) {
				if (hit.collider.tag == "Button_Yes") {
					//若非行程中 (防連續按可以免除鍵) 2,3之間
					if (!ClickedAd && !moneyDoubled) {
						// ClickedAd and moneyDoubled let the Yes button start the ad flow at most
						// once; adAnim.state becomes 1 if sc_Ads reports an ad ready, else 2.
						ClickedAd = true;
						sdManager.PlaySoundEffect (4, 1);
						bool isAdReady = gameObject.GetComponent<sc_Ads>().ReturnAdState ();
						if (isAdReady) {
							adAnim.state = 1;
						} else {
							adAnim.state = 2;
						}
					}
				} else if (GameState == 6) {
					// Once ChangeScene is set, every later tap is ignored, so the fade and the
					// coin hand-off to sc_MenuGod happen only once.
					ChangeScene = true;
					BlackCover.GetComponent<sc_BlackCover> ().Activate (1, 0.032f);
					sc_MenuGod.addMoney = getMoney;
				}
			} else {
				// After doubling, a tap on empty space in state 6 also leaves the scene.
				if (moneyDoubled && GameState == 6) {
					ChangeScene = true;
					BlackCover.GetComponent<sc_BlackCover> ().Activate (1, 0.032f);
					sc_MenuGod.addMoney = getMoney;
				}
			}

		}
	}

}
