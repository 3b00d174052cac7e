/*
 * Runs the theme-selection menu. It fades the screen in, then lets the player drag, flick or tap
 * the arrows to rotate a three-slot carousel through seven themes of three colors each, and buy or
 * start the centered theme. Update drives a phase machine: fade in, normal input, fade out. The
 * changeState field keeps a new press from starting while a slide coroutine or lock animation
 * runs. A theme and a color pick the index theme*3+color into ThemeCost and into the parallel
 * sprite and color arrays, where a cost of 0 means unlocked. Awake reads prices, money, score and
 * the last choice from PlayerPrefs and works out the neighbouring themes that Start then draws;
 * purchases and game starts write back to PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class sc_MenuGod : MonoBehaviour
{
	/// <summary>
	/// Chosen each normal frame in Update: true reads Input touches through CheckTouch, false reads
	/// the mouse through CheckMouse.
	/// </summary>
	public static bool TouchMode = true;

	public static int HighestScore = 0;
	/// <summary>
	/// One entry per theme*3+color for seven themes of three colors; 0 means unlocked and any other
	/// value is the price shown on the lock.
	/// </summary>
	public static int[] ThemeCost = new int[21];
	/// <summary>
	/// Money amount to announce; Update shows it through sc_AddMoney once and then resets it to 0.
	/// </summary>
	public static int addMoney = 0;
	public static int TotalMoney;

	public GameObject BlackCover;
	public GameObject MoneyText;
	public GameObject AddMoneyText;
	public GameObject ClickText;
	public GameObject ScoreText;

	public GameObject ArrowL;
	public GameObject ArrowR;

	/// <summary>
	/// The three carousel slots, placed 5.64 units apart; their roles rotate through nowObjects,
	/// nextObjects and prevObjects rather than following array order.
	/// </summary>
	public GameObject[] MoveObjects = new GameObject[3];
	public GameObject[] StaticObjects = new GameObject[3];
	public GameObject[] LockObjects = new GameObject[3];

	public GameObject SoundManager;
	public GameObject SettingPanel;

	/// <summary>
	/// All per-theme art and color arrays are indexed by theme*3 + color, e.g. theme 2 color 1 is
	/// index 7.
	/// </summary>
	public GameSprites[] AllGameSprites = new GameSprites[24];
	public Sprite[] ColorBlocks = new Sprite[24];
	public Sprite[] BackGrounds = new Sprite[24];
	public Sprite[] Titles = new Sprite[24];
	public Sprite[] TitleGears = new Sprite[24];
	public Sprite[] MainGears = new Sprite[24];
	public Sprite[] SmallGears = new Sprite[24];
	public Sprite[] BigGears = new Sprite[24];

	public Color[] ArrowColors = new Color[24];
	public Color[] TextColors = new Color[24];
	public Color[] StartColors = new Color[24];

	public Sprite[] LockTexts = new Sprite[2];//Cost 1k+

	/// <summary>
	/// Set to this component in Awake.
	/// </summary>
	public static sc_MenuGod GM;
	public AudioSource sdManager;

	Text scoreTxt, moneyTxt;

	SpriteRenderer blackSpr, clickSpr, arrowLSpr, arrowRSpr;
	BoxCollider2D _2ndStartCollider;

	sc_MenuOption option;

	/// <summary>
	/// Renderer rows per slot, filled in Start from each slot's child renderers; ChangeSprites and
	/// MoveLockObjects address them by column, so a slot with more renderers than its row holds
	/// would throw.
	/// </summary>
	SpriteRenderer[,] SprMoveObjects = new SpriteRenderer[3,6];
	SpriteRenderer[,] SprStaticObjects = new SpriteRenderer[3,7];
	SpriteRenderer[,] SprLockObjects = new SpriteRenderer[3,8];
	Animator[] AnimLockObjects = new Animator[3];

	/// <summary>
	/// Awake overwrites these starting values; ChoosedTheme is the theme in the centered slot and
	/// stays 0 when no theme was saved.
	/// </summary>
	private int nextTheme = 1, prevTheme = 7, ChoosedTheme;
	/// <summary>
	/// Remembered color per theme, indexed by theme number, so each neighbour keeps its own pick
	/// while the carousel turns.
	/// </summary>
	private int[] ChoosedColor = new int[8];
	/// <summary>
	/// Slot indices into MoveObjects, StaticObjects and LockObjects for the centered, right (next)
	/// and left (prev) slots. LerpObjects rotates all three together, so they stay a permutation of
	/// 0, 1, 2.
	/// </summary>
	int nowObjects, nextObjects = 1, prevObjects = 2;

	/// <summary>
	/// Last drag direction seen by Change_Statics: 1 when the centered slot is right of 0.01, -1
	/// when left of -0.01, 0 otherwise; sorting orders and alphas are reset only when it changes.
	/// </summary>
	int moveDirection = 0;

	/// <summary>
	/// pressX is the clamped world x where the press began; PrevDeltaPos is the horizontal touch
	/// delta in pixels of the last Moved or Stationary frame, used as flick speed on release.
	/// </summary>
	float pressX, PrevDeltaPos;
	bool fingerMoved = false;

	public string nextScene = "scene Game";
	float blackAlpha = 1;
	/// <summary>
	/// Screen phase read by Update: 0 fades in, 1 handles input, 2 fades out and loads nextScene;
	/// the Pause button sets 3, which matches no case, so Update does nothing while it holds.
	/// </summary>
	public int state;
	/// <summary>
	/// Input phase: 0 idle, 1 pressed or dragging, 2 while LerpObjects slides the carousel, 3 while
	/// ClickLock plays a lock animation. New presses are accepted only at 0.
	/// </summary>
	int changeState;
	bool canStart = true;

	/// <summary>
	/// Mirrors the lock animator step of the centered slot (0 idle, 1 pressed, 2 or 3 answered);
	/// MoveLockObjects uses it to pick which lock renderers to fade.
	/// </summary>
	int nowLockState;

	#region Awake/Start
	void Awake() // 대용량자료 로딩중 화면정지가능성 -> Awake
	{
		GM = GetComponent<sc_MenuGod>();
		
		// 일시정지 해제 ========================================
		Time.timeScale = 1;

		if (PlayerPrefs.HasKey("HighestScore")) HighestScore = PlayerPrefs.GetInt("HighestScore");
		else HighestScore = 0;

		// Missing keys fall back to 0; the money key is also written so it exists from the first
		// launch.
		if (PlayerPrefs.HasKey("TotalMoney")) TotalMoney = PlayerPrefs.GetInt("TotalMoney");
		else
		{
			PlayerPrefs.SetInt("TotalMoney", 0);
			PlayerPrefs.Save();
			TotalMoney = 0;
		}

		// 테마별 가격 불러오기 ======================================
		for (int i = 1; i < 19; i++)
		{
			string key = "ThemeCost" + i.ToString();

			// Index 18 is theme 6 color 0. Its saved value is never read, only whether the key
			// exists. Without a key it unlocks once HighestScore reaches 1200, which also stores
			// theme 6 color 0 as the current choice so the block below centers it; otherwise its
			// price is 999999999.
			if (i == 18)
			{
				if (PlayerPrefs.HasKey(key)) ThemeCost[18] = 0;
				else
				{
					if (HighestScore >= 1200) 
					{
						ThemeCost[18] = 0;
						PlayerPrefs.SetInt("ThemeCost18", 0);
						PlayerPrefs.SetInt("Theme", 6);
						PlayerPrefs.SetInt("Color", 0);
					}
					else ThemeCost[18] = 999999999;
				}
			}
			else
			{
				// A saved price wins; otherwise color 0 of each theme costs 200 and colors 1 and 2
				// cost 100, e.g. i = 3 (theme 1, color 0) gives 200 and i = 4 gives 100.
				if (PlayerPrefs.HasKey(key)) ThemeCost[i] = PlayerPrefs.GetInt(key);
				else ThemeCost[i] = (i % 3 == 0) ? 200 : 100;
			}
		}
		// Theme 0 color 0 is free, so the default choice can start the game.
		ThemeCost[0] = 0;

		// 기존 테마 불러오기 ===========================================
		if (PlayerPrefs.HasKey("Theme"))
		{
			// Only the saved theme's color is restored; the other themes keep color 0 until
			// picked.
			ChoosedTheme = PlayerPrefs.GetInt("Theme");
			ChoosedColor[ChoosedTheme] = PlayerPrefs.GetInt("Color");
		}
		
		// 양옆에 놓일 테마 예비 [현재 테마 중심] ======================
		nextTheme = FindNextTheme(true, ChoosedTheme);
		prevTheme = FindNextTheme(false, ChoosedTheme);
	}

	void Start ()
	{
		// 기타 Get Component =========================================
		scoreTxt = ScoreText.GetComponent<Text>();
		moneyTxt = MoneyText.GetComponent<Text>();

		blackSpr = BlackCover.GetComponent<SpriteRenderer>();
		clickSpr = ClickText.GetComponent<SpriteRenderer>();
		arrowLSpr = ArrowL.GetComponent<SpriteRenderer>();
		arrowRSpr = ArrowR.GetComponent<SpriteRenderer>();

		sdManager = SoundManager.GetComponent<AudioSource>();
		option = SettingPanel.GetComponent<sc_MenuOption>();
		_2ndStartCollider = ClickText.transform.GetChild(0).GetComponent<BoxCollider2D>();

		// 검정화면 열리기 =================================
		blackSpr.color = new Color(0, 0, 0, 1);

		// SpriteRenderer[] 는 활성화 된 것만 Get함!
		for (int i = 0; i < 3; i++)
		{
			int j = 0;
			// Each slot's renderers fill its row in the order GetComponentsInChildren returns
			// them, and that order fixes which column ChangeSprites writes each sprite to.
			foreach (SpriteRenderer Spr in MoveObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprMoveObjects[i,j] = Spr;
				j++;
			}

			j = 0;
			foreach (SpriteRenderer Spr in StaticObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprStaticObjects[i,j] = Spr;
				j++;
			}

			j = 0;
			foreach (SpriteRenderer Spr in LockObjects[i].GetComponentsInChildren<SpriteRenderer>())
			{
				SprLockObjects[i,j] = Spr;
				j++;
			}
			AnimLockObjects[i] = LockObjects[i].GetComponent<Animator>();
		}

		// 현재 / 현재 next / 현재 prev 로 체인지
		ChangeSprites(0, ChoosedTheme, ChoosedColor[ChoosedTheme]);
		// With slot 0 already drawn as the centered theme, slot 1 gets next and slot 2 prev,
		// matching the starting values of nowObjects, nextObjects and prevObjects.
		ChangeSprites(1, nextTheme, ChoosedColor[nextTheme]);
		ChangeSprites(2, prevTheme, ChoosedColor[prevTheme]);
		ChangeTextsArrows(ChoosedTheme, ChoosedColor[ChoosedTheme]);
		// ChangeTextsArrows just copied StartColors including alpha; the start text is made
		// transparent here, and DynamicObjects starts pulsing it once state reaches 1.
		clickSpr.color = new Color(clickSpr.color.r, clickSpr.color.g, clickSpr.color.b, 0);

		moneyTxt.text = TotalMoney.ToString();
		
		// These calls size the blocks of every slot once; afterwards Update animates only the
		// centered slot, and LerpObjects resizes the two outer slots after each slide.
		ColorBlockScale(0);
		ColorBlockScale(1);
		ColorBlockScale(2);
		
	}

	#endregion

	#region Update

	void Update ()
	{
		switch (state)
		{
			case 0: // Black Curtain Open
				// Alpha drops by Time.deltaTime, so the cover takes about one second to clear
				// before input is handled.
				if (blackAlpha <= 0)
				{
					blackAlpha = 0;
					state = 1;
				}
				else blackAlpha -= Time.deltaTime;
				blackSpr.color = new Color(0,0,0,blackAlpha);
			break;

			case 1: // Normal

				// Money 획득 text
				if (addMoney != 0)
				{
					// A nonzero addMoney is shown once and then cleared, so it does not repeat on
					// the next frame.
					AddMoneyText.GetComponentInChildren<sc_AddMoney>().ShowMoney(addMoney);
					addMoney = 0;
				}
				// 화살표 + start블록 깜빡임 연출
				DynamicObjects();

				// 테마 선택 여부 확인
				CheckCanStart();

				if (TouchMode) CheckTouch();
				else CheckMouse();

				// 6개 static 블록 움직임
				Change_Statics();

				// [현재 선택된] ColorBlock 크기 변화
				ColorBlockScale(nowObjects);
				
			break;

			case 2: // Black Curtain Close
				// Rising at twice the frame time, the cover closes in about half a second, and the
				// scene loads on the frame alpha reaches 1.
				if (blackAlpha >= 1)
				{
					blackAlpha = 1;
					SceneManager.LoadScene(nextScene);
				}
				else blackAlpha += Time.deltaTime * 2;
				blackSpr.color = new Color(0,0,0,blackAlpha);
			break;

		}
		
	}
	#endregion

	#region Input

	private void CheckTouch()
	{
		if (Input.touchCount > 0)
		{
			// A second finger starts nothing; if a drag was in progress, the else branch below
			// settles it.
			if (Input.touchCount == 1) // for determining a single touch only
			{
				Touch touch = Input.touches[0];

				// Clamping to ±2.76 limits the drag distance dist to at most 5.52, just under the
				// 5.64 slot spacing.
				float wPosX = Camera.main.ScreenToWorldPoint(touch.position).x;
				if (wPosX > 2.76f) wPosX = 2.76f;
				else if (wPosX < -2.76f) wPosX = -2.76f;

				#region 터치시작
				// Buttons that act on press (color blocks, arrows) are handled only while idle;
				// anything else records the press point and enters changeState 1, where the
				// release decides between a tap and a drag.
				if (touch.phase == TouchPhase.Began && changeState == 0)
				{
					RaycastHit2D hit = TouchedButton(touch.position);

					if (hit.collider != null) // 무언가 터치함!
					{
						// Picking a color of the centered theme redraws its slot and the UI
						// colors; picking the color already shown does nothing, not even the
						// sound.
						if (hit.collider.tag == "ColorBlock0")
						{
							if (ChoosedColor[ChoosedTheme] != 0)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 0;
								ChangeSprites(nowObjects, ChoosedTheme, 0);
								ChangeTextsArrows(ChoosedTheme, 0);
							}
						}
						else if (hit.collider.tag == "ColorBlock1")
						{
							if (ChoosedColor[ChoosedTheme] != 1)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 1;
								ChangeSprites(nowObjects, ChoosedTheme, 1);
								ChangeTextsArrows(ChoosedTheme, 1);
							}
						}
						else if (hit.collider.tag == "ColorBlock2")
						{
							if (ChoosedColor[ChoosedTheme] != 2)
							{
								sdManager.Play();
								ChoosedColor[ChoosedTheme] = 2;
								ChangeSprites(nowObjects, ChoosedTheme, 2);
								ChangeTextsArrows(ChoosedTheme, 2);
							}
						}
						else if (hit.collider.tag == "ArrowL")
						{
							sdManager.Play();
							// ArrowL slides the carousel right, bringing the prev theme to the
							// center (direction 1); ArrowR does the opposite.
							StartCoroutine(LerpObjects(1));
						}
						else if (hit.collider.tag == "ArrowR")
						{
							sdManager.Play();
							StartCoroutine(LerpObjects(-1));
						} 
						else
						{
							changeState = 1;
							pressX = wPosX;
						}
					} 
					else
					{
						changeState = 1;
						pressX = wPosX;
					}

				}
				#endregion

				#region Change
				if (changeState == 1)
				{
					#region Change_Moving
					if (touch.phase == TouchPhase.Moved)
					{
						float dist = wPosX - pressX;
						// Movement under 0.05 world units still counts as a tap, so a shaky tap
						// does not drag the carousel.
						if (!fingerMoved && Mathf.Abs(dist) > 0.05f) fingerMoved = true;
						if (fingerMoved)
						{
							// The slots are placed relative to the press point at fixed 5.64
							// spacing instead of being moved by deltas, so they track the finger
							// exactly.
							MoveObjects[nowObjects].transform.position = new Vector2(dist, 0);
							MoveObjects[nextObjects].transform.position = new Vector2(5.64f + dist, 0);
							MoveObjects[prevObjects].transform.position = new Vector2(-5.64f + dist, 0);
						}

					}
					#endregion

					#region Change_Finish (EndPhase)
					else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						if (!fingerMoved) // 그냥 터치(Started)만 하고 손을 때면
						{
							RaycastHit2D hit = TouchedButton(Input.mousePosition);
							if (hit.collider != null) // 무언가 터치함!
							{
								// Buying takes two taps, each handled only after a release without
								// drag. Button_Lock checks the price of the centered theme and
								// color, then plays the press animation (1) or the cannot-buy cue
								// (4). Button_Yes then purchases (2), and Button_No backs out (3).
								if (hit.collider.tag == "Button_Lock")
								{
									sdManager.Play();
									if (TotalMoney >= ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]]) StartCoroutine(ClickLock(1));
									else StartCoroutine(ClickLock(4));
								}
								else if (hit.collider.tag == "Button_Yes")
								{
									sdManager.Play();
									StartCoroutine(ClickLock(2));
								}
								else if (hit.collider.tag == "Button_No")
								{
									sdManager.Play();
									StartCoroutine(ClickLock(3));
								}
								else if (hit.collider.tag == "Pause")
								{
									// Opening the settings panel leaves state at 3, which stops
									// Update from handling input or animations in this menu.
									sdManager.Play();
									changeState = 0;
									state = 3;
									option.OpenClose(true);
								}
								else
								{
									// Any other tap starts the game only if CheckCanStart allowed
									// it earlier this frame. The choice is saved so the next Awake
									// restores it, and the theme's sprite set and volume are
									// passed on. State 2 then fades out before loading.
									if (canStart)
									{
										clickSpr.color = new Color(clickSpr.color.r, clickSpr.color.g, clickSpr.color.b, 1);
										PlayerPrefs.SetInt("Theme", ChoosedTheme);
										PlayerPrefs.SetInt("Color", ChoosedColor[ChoosedTheme]);
										PlayerPrefs.Save();

										sc_God.MainGS = AllGameSprites[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]];
										nextScene = "scene Game";
										sc_SoundManager.OriginVolume = sc_MenuSoundManager.AdjestVolume[ChoosedTheme];

										state = 2;
									}

									// The press ends whether or not the game starts, so a tap on a
									// locked theme just returns to idle.
									changeState = 0;
								}
							}
							else changeState = 0;
						}

						// Change 종료
						else
						{
							fingerMoved = false;
							// A flick whose last moving frame went more than 1 pixel sideways
							// changes theme whatever the distance. Otherwise the carousel must be
							// dragged past 2.8, about half a slot, or it slides back (0).
							if (PrevDeltaPos > 1) StartCoroutine(LerpObjects(1));
							else if (PrevDeltaPos < -1) StartCoroutine(LerpObjects(-1));
							else if (MoveObjects[nowObjects].transform.position.x > 2.8f) StartCoroutine(LerpObjects(1));
							else if (MoveObjects[nowObjects].transform.position.x < -2.8f) StartCoroutine(LerpObjects(-1));
							else StartCoroutine(LerpObjects(0));
						}
					}
					#endregion
				}
				#endregion

				// This update comes after the release check, so on the Ended frame PrevDeltaPos
				// still holds the delta of the last moving frame.
				if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) PrevDeltaPos = touch.deltaPosition.x;
			}

			else if (changeState == 1) // Change [두번째 touch동안] -> Stop
			{
				// A second touch during a drag settles the carousel with a looser threshold of 2
				// instead of 2.8; LerpObjects sets changeState to 2, so this runs once.
				fingerMoved = false;
				if (MoveObjects[nowObjects].transform.position.x > 2) StartCoroutine(LerpObjects(1));
				else if (MoveObjects[nowObjects].transform.position.x < -2) StartCoroutine(LerpObjects(-1));
				else StartCoroutine(LerpObjects(0));
			}
		}
	}

	/// <summary>
	/// Same flow as CheckTouch, driven by the left mouse button, except that release has no flick
	/// test and only position decides the slide.
	/// </summary>
	private void CheckMouse()
	{
		float wPosX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		if (wPosX > 2.76f) wPosX = 2.76f;
		else if (wPosX < -2.76f) wPosX = -2.76f;

		#region 클릭 시작
		if (Input.GetMouseButtonDown(0) && changeState == 0)
		{
			RaycastHit2D hit = TouchedButton(Input.mousePosition);

			if (hit.collider != null) // 무언가 터치함!
			{
				if (hit.collider.tag == "ColorBlock0")
				{
					if (ChoosedColor[ChoosedTheme] != 0)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 0;
						ChangeSprites(nowObjects, ChoosedTheme, 0);
						ChangeTextsArrows(ChoosedTheme, 0);
					}
				}
				else if (hit.collider.tag == "ColorBlock1")
				{
					if (ChoosedColor[ChoosedTheme] != 1)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 1;
						ChangeSprites(nowObjects, ChoosedTheme, 1);
						ChangeTextsArrows(ChoosedTheme, 1);
					}
				}
				else if (hit.collider.tag == "ColorBlock2")
				{
					if (ChoosedColor[ChoosedTheme] != 2)
					{
						sdManager.Play();
						ChoosedColor[ChoosedTheme] = 2;
						ChangeSprites(nowObjects, ChoosedTheme, 2);
						ChangeTextsArrows(ChoosedTheme, 2);
					}
				}
				else if (hit.collider.tag == "ArrowL")
				{
					sdManager.Play();
					StartCoroutine(LerpObjects(1));
				}
				else if (hit.collider.tag == "ArrowR")
				{
					sdManager.Play();
					StartCoroutine(LerpObjects(-1));
				} 
				else
				{
					changeState = 1;
					pressX = wPosX;
				}
			} 
			else
			{
				changeState = 1;
				pressX = wPosX;
			}

		}
		#endregion

		#region Change
		if (changeState == 1)
		{
			#region Change_Moving
			if (Input.GetMouseButton(0))
			{
				float dist = wPosX - pressX;
				if (!fingerMoved && Mathf.Abs(dist) > 0.05f) fingerMoved = true;
				if (fingerMoved)
				{
					MoveObjects[nowObjects].transform.position = new Vector2(dist, 0);
					MoveObjects[nextObjects].transform.position = new Vector2(5.64f + dist, 0);
					MoveObjects[prevObjects].transform.position = new Vector2(-5.64f + dist, 0);
				}
			}
			#endregion

			#region Change_Finish (EndPhase)
			else if (Input.GetMouseButtonUp(0))
			{
				if (!fingerMoved) // 그냥 터치(Started)만 하고 손을 때면
				{
					RaycastHit2D hit = TouchedButton(Input.mousePosition);
					if (hit.collider != null) // 무언가 터치함!
					{
						if (hit.collider.tag == "Button_Lock")
						{
							sdManager.Play();
							if (TotalMoney >= ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]]) StartCoroutine(ClickLock(1));
							else StartCoroutine(ClickLock(4)); // cannot buy buzzer
						}
						else if (hit.collider.tag == "Button_Yes")
						{
							sdManager.Play();
							StartCoroutine(ClickLock(2));
						}
						else if (hit.collider.tag == "Button_No")
						{
							sdManager.Play();
							StartCoroutine(ClickLock(3));
						}
						else if (hit.collider.tag == "Pause")
						{
							sdManager.Play();
							changeState = 0;
							state = 3;
							option.OpenClose(true);
						}
						else
						{
							if (canStart)
							{
								clickSpr.color = new Color(clickSpr.color.r, clickSpr.color.g, clickSpr.color.b, 1);
								PlayerPrefs.SetInt("Theme", ChoosedTheme);
								PlayerPrefs.SetInt("Color", ChoosedColor[ChoosedTheme]);
								PlayerPrefs.Save();

								sc_God.MainGS = AllGameSprites[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]];
								nextScene = "scene Game";
								sc_SoundManager.OriginVolume = sc_MenuSoundManager.AdjestVolume[ChoosedTheme];

								state = 2;
							}

							changeState = 0;
						}
					}
					else changeState = 0;
				}

				// Change 종료
				else
				{
					fingerMoved = false;
					if (MoveObjects[nowObjects].transform.position.x > 2.8f) StartCoroutine(LerpObjects(1));
					else if (MoveObjects[nowObjects].transform.position.x < -2.8f) StartCoroutine(LerpObjects(-1));
					else StartCoroutine(LerpObjects(0));
				}
			}
			#endregion
		}
		#endregion
	}
	#endregion

	#region Functions
	/// <summary>
	/// Casts only against layer 5 (Unity's built-in UI layer) up to 10 units; when nothing is hit,
	/// the returned hit's collider is null, which every caller tests.
	/// </summary>
	private RaycastHit2D TouchedButton(Vector2 Pos)
	{
		Ray ray = Camera.main.ScreenPointToRay(Pos);
		int layerMask = 1 << 5;
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction, 10.0f, layerMask);
		return hit;
	}

	/// <summary>
	/// Steps one theme forward or back and wraps into 0..6, e.g. forward from 6 gives 0 and back
	/// from 0 gives 6.
	/// </summary>
	private int FindNextTheme(bool Next_or_Prev, int nowTheme)
	{
		int result;
		if (Next_or_Prev) result = nowTheme + 1;
		else result = nowTheme - 1;

		if (result >= 7) result = result - 7;
		else if (result < 0) result = result + 7;

		return result;

	}

	/// <summary>
	/// Runs every normal frame to decide whether a tap may start the game. During a slide or drag
	/// it repositions and fades the locks instead; a locked choice hides the start text, and an
	/// unlocked one shows it.
	/// </summary>
	private void CheckCanStart()
	{
		if (changeState == 2 || fingerMoved) // MoveObjects 가 잠금이면서 진행중일때(ChoosedTheme가 망가짐) -> Lock 되어있음 or 이동중
		{
			MoveLockObjects();
            ClickText.SetActive(false);
			canStart = false;
		}
		else if (ThemeCost[ChoosedTheme * 3 + ChoosedColor[ChoosedTheme]] != 0) // current lock --> Lock 되어있음
		{
			ClickText.SetActive (false);
			canStart = false;
		}
		else
		{
			ClickText.SetActive(true);
			canStart = true;
            // Theme 6 moves the start text lower and enables the collider on its first child;
            // other themes put the text back and disable that collider.
            if (ChoosedTheme == 6)
            {
                ClickText.transform.position = new Vector2(0, -4.3f);
                _2ndStartCollider.enabled = true;
            }
            else
            {
                ClickText.transform.position = new Vector2(0, -2.44f);
                _2ndStartCollider.enabled = false;
            }
        }
	}
	/// <summary>
	/// Unlocks one color. It clears the price, charges 200 for color 0 or 100 otherwise (matching
	/// the defaults in Awake), shows the deduction and saves price and balance at once. ClickLock
	/// calls it after Button_Yes; the balance was checked earlier on Button_Lock.
	/// </summary>
	private void BuyTheme(int theme, int color)
	{
		int tColor = theme * 3 + color;
		int cost = (color == 0) ? -200 : -100;
		ThemeCost[tColor] = 0;
		TotalMoney += cost;
		moneyTxt.text = TotalMoney.ToString();

		AddMoneyText.GetComponent<sc_AddMoney>().ShowMoney(cost);

		// Theme 가격 저장
		string key = "ThemeCost" + tColor.ToString();
		PlayerPrefs.SetInt(key, 0);
		PlayerPrefs.SetInt("TotalMoney", TotalMoney);
		PlayerPrefs.Save();

		if (color == 0) // Coral : 3개 중 하나 가격만긁혀도 -200 -> 모두 활성화
		{
			MoveObjects[nowObjects].transform.GetChild(0).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(1).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(2).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(4).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(5).gameObject.SetActive(true);
		}
		else
		{
			// Buying color 1 or 2 shows its block (child 1 or 2) and hides its overlay (child 4 or
			// 5).
			MoveObjects[nowObjects].transform.GetChild(color).gameObject.SetActive(true);
			MoveObjects[nowObjects].transform.GetChild(3 + color).gameObject.SetActive(false);
		}

	}

	private void ChangeSprites(int group, int themeNum, int colorNum) // group 은 0/1/2 [ now/next/prev Object ]
	{
		// thisColor picks per-color art, while the three color blocks take their sprites from the
		// theme's base index themeNum*3 on, because all three show at once; a null base sprite
		// leaves the block sprites as they were.
		int thisColor = themeNum*3 + colorNum;
        if (ColorBlocks[themeNum*3] != null)
        {
            for (int i = 0; i < 3; i++) SprMoveObjects[group,i].sprite = ColorBlocks[themeNum*3 + i];
        }

        SprMoveObjects[group,3].sprite = BackGrounds[thisColor];

		SprStaticObjects[group,0].sprite = Titles[thisColor];
		SprStaticObjects[group,1].sprite = TitleGears[thisColor];
		SprStaticObjects[group,2].sprite = MainGears[thisColor];
		SprStaticObjects[group,3].sprite = SmallGears[thisColor];
		SprStaticObjects[group,4].sprite = SmallGears[thisColor];
		SprStaticObjects[group,5].sprite = BigGears[thisColor];
		SprStaticObjects[group,6].sprite = BigGears[thisColor];

		// CoralTheme <색별 Lock 상태 결정>
		if (ThemeCost[themeNum*3] == 0 && ColorBlocks[themeNum*3] != null)
		{
			// Color blocks are shown only once color 0 of the theme is bought; children 4 and 5
			// stay visible over colors 1 and 2 while those are still priced.
			MoveObjects[group].transform.GetChild(0).gameObject.SetActive(true);
			MoveObjects[group].transform.GetChild(1).gameObject.SetActive(true);
			MoveObjects[group].transform.GetChild(2).gameObject.SetActive(true);

			if (ThemeCost[themeNum*3 + 1] == 0) MoveObjects[group].transform.GetChild(4).gameObject.SetActive(false);
			else MoveObjects[group].transform.GetChild(4).gameObject.SetActive(true);

			if (ThemeCost[themeNum*3 + 2] == 0) MoveObjects[group].transform.GetChild(5).gameObject.SetActive(false);
			else MoveObjects[group].transform.GetChild(5).gameObject.SetActive(true);

		}
		else // CoralTheme 구입안함 --> 잠김
		{
			MoveObjects[group].transform.GetChild(0).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(1).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(2).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(4).gameObject.SetActive(false);
			MoveObjects[group].transform.GetChild(5).gameObject.SetActive(false);
		}

		// <현재테마 색상별 가격에 따라 Lock상태 결정>
		if (ThemeCost[thisColor] == 0) LockObjects[group].gameObject.SetActive(false);
		else
		{
			LockObjects[group].gameObject.SetActive(true);
			// A price of exactly 100 shows lock children 2 and 4; any other nonzero price shows
			// children 3 and 5, with text chosen by size, e.g. 200 uses LockTexts[0] and 999999999
			// uses LockTexts[1].
			if (ThemeCost[thisColor] == 100) // 잠금 후 Unlock, Price, Slash
			{
				LockObjects[group].transform.GetChild(2).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(3).gameObject.SetActive(false);

				LockObjects[group].transform.GetChild(4).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(5).gameObject.SetActive(false);
			}
			else // 잠금 후 Unlock, 텍스트
			{
				LockObjects[group].transform.GetChild(3).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(2).gameObject.SetActive(false);

				LockObjects[group].transform.GetChild(5).gameObject.SetActive(true);
				LockObjects[group].transform.GetChild(4).gameObject.SetActive(false);

				if (ThemeCost[thisColor] > 1000) SprLockObjects[group,3].sprite = LockTexts[1];
				else SprLockObjects[group,3].sprite = LockTexts[0];
			}
			// The lock animator restarts at idle; nowLockState follows only when this is the
			// centered slot.
			AnimLockObjects[group].SetInteger("state", 0);
			if (group == nowObjects) nowLockState = 0;
		}

	}

	/// <summary>
	/// Sets the start text, score text and arrows to the palette of this theme and color at once;
	/// while dragging, Change_Statics blends them instead.
	/// </summary>
	private void ChangeTextsArrows(int themeNum, int colorNum)
	{
		int thisColor = themeNum * 3 + colorNum;

		clickSpr.color = StartColors[thisColor];
		scoreTxt.color = TextColors[thisColor];
		arrowLSpr.color = ArrowColors[thisColor];
		arrowRSpr.color = ArrowColors[thisColor];
	}

	void Change_Statics()
	{
		// Cross-fades the static art of the centered and incoming slots by drag distance and
		// blends the UI colors. themeOrigin is the centered choice, and themeSub is the one being
		// dragged in (equal to themeOrigin when nothing moves).
		float PosX = MoveObjects[nowObjects].transform.position.x;
		int themeOrigin = ChoosedTheme * 3 + ChoosedColor[ChoosedTheme];
		int themeSub = themeOrigin;

		//주요부
		if (PosX > 0.01f)
		{
			// Dragging right (positive x) reveals the prev slot. On the first frame in this
			// direction it is drawn on top (order 3) and made invisible so it can fade in.
			themeSub = prevTheme * 3 + ChoosedColor[prevTheme];
			if (moveDirection != 1)
			{
				moveDirection = 1;
				for (int i = 0; i < 7; i++)
				{
					SprStaticObjects[prevObjects,i].sortingOrder = 3;
					SprStaticObjects[nowObjects,i].sortingOrder = 2;
					SprStaticObjects[nextObjects,i].sortingOrder = 1;
					SprStaticObjects[prevObjects,i].color = new Color(1,1,1,0);
				}
			}
		}
		else if (PosX < -0.01f)
		{
			themeSub = nextTheme * 3 + ChoosedColor[nextTheme];
			if (moveDirection != -1)
			{
				moveDirection = -1;
				for (int i = 0; i < 7; i++)
				{
					SprStaticObjects[nextObjects,i].sortingOrder = 3;
					SprStaticObjects[nowObjects,i].sortingOrder = 2;
					SprStaticObjects[prevObjects,i].sortingOrder = 1;
					SprStaticObjects[nextObjects,i].color = new Color(1,1,1,0);
				}
			}
		}
		else
		{
			if (moveDirection != 0)
			{
				moveDirection = 0;
				for (int i = 0; i < 7; i++)
				{
					SprStaticObjects[prevObjects,i].color = new Color(1,1,1,0);
					SprStaticObjects[nextObjects,i].color = new Color(1,1,1,0);
				}
			}
		}

		// ratio is the fraction of a full 5.64 slot moved, e.g. PosX = 2.82 gives 0.5.
		float ratio = Mathf.Abs(PosX) / 5.64f;

        for (int i = 0; i < 7; i++)
		{
			if (moveDirection == 1)
			{
				// The incoming art fades in as ratio and the current art out as 2-2*ratio, which
				// stays at or above 1 until halfway; e.g. ratio 0.75 gives 0.75 in and 0.5 out.
				SprStaticObjects[prevObjects,i].color = new Color(1,1,1,ratio);
				SprStaticObjects[nowObjects,i].color = new Color(1,1,1,2-2*ratio); // 2에서 시작함 프레임 뜰때
			}
			else if (moveDirection == -1) 
			{
				SprStaticObjects[nextObjects,i].color = new Color(1,1,1,ratio);
				SprStaticObjects[nowObjects,i].color = new Color(1,1,1,2-2*ratio);
			}
		}

		if (moveDirection != 0)
		{
			// UI colors blend by the same ratio, so after a full slot of movement they match the
			// incoming theme.
			clickSpr.color = Color.Lerp(StartColors[themeOrigin], StartColors[themeSub], ratio);
			scoreTxt.color = Color.Lerp(TextColors[themeOrigin], TextColors[themeSub], ratio);
			arrowLSpr.color = Color.Lerp(ArrowColors[themeOrigin], ArrowColors[themeSub], ratio);
			arrowRSpr.color = Color.Lerp(ArrowColors[themeOrigin], ArrowColors[themeSub], ratio);
		}

	}

	void DynamicObjects()
	{
		Color cc = clickSpr.color;
		// The start text alpha swings between 0.5 and 1.5, one full cycle every 2/3 second.
		cc.a = Mathf.Lerp(0.5f, 1.5f, Mathf.PingPong(Time.time * 3.0f, 1.0f));
		clickSpr.color = cc;

		float arrowR = ArrowR.transform.position.x;
		// While anything is pressed or animating, the arrows ease outward until ArrowR reaches
		// 2.28, and at idle they ease back to 2.18. Speed is 0.2 plus eight times the remaining
		// gap per second, e.g. 1.0 when the gap is 0.1.
		if (changeState != 0)
		{
			if (arrowR < 2.28f)
			{
				ArrowL.transform.Translate((0.2f + (2.28f - arrowR)*8) * Time.deltaTime, 0, 0);
				ArrowR.transform.Translate((0.2f + (2.28f - arrowR)*8) * Time.deltaTime, 0, 0);
			}
		}
		else
		{
			if (arrowR > 2.18f)
			{
				ArrowL.transform.Translate(-(0.2f + (arrowR - 2.18f)*8) * Time.deltaTime, 0, 0);
				ArrowR.transform.Translate(-(0.2f + (arrowR - 2.18f)*8) * Time.deltaTime, 0, 0);
				
				// Overshooting 2.18 snaps both arrows to their rest spots at ±2.18.
				if (ArrowR.transform.position.x < 2.18f) 
				{
					ArrowL.transform.position = new Vector2(-2.18f, -0.08f);
					ArrowR.transform.position = new Vector2(2.18f, -0.08f);
				}
			}
		}
	}

	void ColorBlockScale(int Objects)
	{
		// This local ChoosedColor shadows the field, which is reached through this.ChoosedColor;
		// it holds the color of whichever theme the given slot shows.
		int ChoosedColor;
		if (Objects == nowObjects) ChoosedColor = this.ChoosedColor[ChoosedTheme];
		else if (Objects == nextObjects) ChoosedColor = this.ChoosedColor[nextTheme];
		else ChoosedColor = this.ChoosedColor[prevTheme];
		Transform[] ColorBlock = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			ColorBlock[i] = MoveObjects[Objects].transform.GetChild(i);
			if (i == ChoosedColor)
			{
				if (Objects == nowObjects)
				{
					// The centered slot grows its picked block by 1 per second up to 0.6 and
					// shrinks the others to 0.5; other slots snap straight to those sizes.
					if (ColorBlock[i].transform.localScale.x < 0.6f)
					{
						ColorBlock[i].transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime, 0);
						if (ColorBlock[i].transform.localScale.x > 0.6f) ColorBlock[i].transform.localScale = new Vector2(0.6f, 0.6f);
					}
				}
				else
				{
					ColorBlock[i].transform.localScale = new Vector2(0.6f, 0.6f);
				}
			}
			else
			{
				if (Objects == nowObjects)
				{
					if (ColorBlock[i].transform.localScale.x > 0.5f)
					{
						ColorBlock[i].transform.localScale -= new Vector3(Time.deltaTime, Time.deltaTime, 0);
						if (ColorBlock[i].transform.localScale.x < 0.5f) ColorBlock[i].transform.localScale = new Vector2(0.5f, 0.5f);
					}
				}
				else
				{
					ColorBlock[i].transform.localScale = new Vector2(0.5f, 0.5f);
				}

			}

			// Children 4 and 5 copy the scale of blocks 1 and 2 so their overlays stay matched.
			if (i > 0) MoveObjects[Objects].transform.GetChild(3+i).transform.localScale = ColorBlock[i].transform.localScale;
		}
	}

	void MoveLockObjects()
	{
		// Animators are switched off so the direct position and color writes are not overwritten;
		// LerpObjects turns them back on when its slide ends.
		AnimLockObjects[0].enabled = false;
		AnimLockObjects[1].enabled = false;
		AnimLockObjects[2].enabled = false;
		
		for (int i = 0; i < 3; i++)
		{
			// During a slide LerpObjects moves the locks itself; during a drag they follow their
			// slots here.
			if (changeState != 2) LockObjects[i].transform.position = MoveObjects[i].transform.position;

			if (LockObjects[i].gameObject.activeSelf) // active 인 상태일때만 동작!
			{
				float PosX = Mathf.Abs(LockObjects[i].transform.position.x);
				float Ratio;
				// Lock alpha falls linearly to 0 at 3 units from center, e.g. x = 1.5 gives 0.5.
				if (PosX < 3) Ratio = 1 - (PosX / 3);
				else Ratio = 0;

				// The centered lock fades renderers 0 to 3 when idle, or renderers 0 and 4 to 7
				// once pressed; the other locks fade 0 to 3.
				if (i == nowObjects)
				{
					if (nowLockState == 0) // 모든 색 특별할인에서 Cost Slash랑 "Unlock"
					{
						for (int j = 0; j < 4; j++) SprLockObjects[i,j].color = new Color(1, 1, 1, Ratio);
					}
					else
					{
						SprLockObjects[i,0].color = new Color(1, 1, 1, Ratio);
						for (int j = 4; j < 8; j++) SprLockObjects[i,j].color = new Color(1, 1, 1, Ratio);
					}
				}
				else
				{
					for (int j = 0; j < 4; j++) SprLockObjects[i,j].color = new Color(1, 1, 1, Ratio);
				}
			}
		}

	}

	#endregion

	#region Coroutine
	IEnumerator LerpObjects(int direction) // 0: Cancel Change, 1: Next Theme, -1: Prev Theme
	{
		// changeState 2 blocks new presses and makes CheckCanStart fade the locks and hide the
		// start text until the slide ends; sc_MenuSoundManager.nextPlaying gets the theme that
		// will end up centered.
		changeState = 2;

		//using AudioManager
		if (direction == 1) sc_MenuSoundManager.nextPlaying = prevTheme;
		else if (direction == -1) sc_MenuSoundManager.nextPlaying = nextTheme;

		// 현재 위치 저장
		Vector2[] origins = new Vector2[3];
		for (int i = 0; i < 3; i++) origins[i] = MoveObjects[i].transform.position;
		Vector2[] pos = new Vector2[3];

		// Targets keep 5.64 spacing around the new center. For direction 1 the centered slot goes
		// to 5.64, next to 11.28 and prev to 0; direction 0 returns them to 0, 5.64 and -5.64.
		pos[nowObjects] = new Vector2(direction*5.64f, 0);
		pos[nextObjects] = new Vector2((direction+1)*5.64f, 0);
		pos[prevObjects] = new Vector2((direction-1)*5.64f, 0);

		for (float i = 0; i < 1; )
		{
			// Stops early once the centered slot is within 0.02 of its target, snapping all three
			// exactly.
			if (Mathf.Abs(MoveObjects[nowObjects].transform.position.x - direction * 5.64f) < 0.02f)
			{
				MoveObjects[nowObjects].transform.position = pos[nowObjects];
				MoveObjects[nextObjects].transform.position = pos[nextObjects];
				MoveObjects[prevObjects].transform.position = pos[prevObjects];
				break;
			}


			// Progress rises at 5 per second up to 0.4, then the rate drops linearly to about 0.14
			// at 1, easing the slide out. The cap at 1 keeps Lerp from overshooting.
			if (i > 0.4f) i += (5 - (i-0.4f) * 8.1f) * Time.deltaTime;
			else i += 5 * Time.deltaTime;
			if (i > 1) i = 1;

			MoveObjects[nowObjects].transform.position = Vector2.Lerp(origins[nowObjects], pos[nowObjects], i);
			MoveObjects[nextObjects].transform.position = Vector2.Lerp(origins[nextObjects], pos[nextObjects], i);
			MoveObjects[prevObjects].transform.position = Vector2.Lerp(origins[prevObjects], pos[prevObjects], i);

			LockObjects[0].transform.position = MoveObjects[0].transform.position;
			LockObjects[1].transform.position = MoveObjects[1].transform.position;
			LockObjects[2].transform.position = MoveObjects[2].transform.position;

			yield return null;
		}

		LockObjects[0].transform.position = MoveObjects[0].transform.position;
		LockObjects[1].transform.position = MoveObjects[1].transform.position;
		LockObjects[2].transform.position = MoveObjects[2].transform.position;

		if (direction == 1)
		{
			// 우측 0개, 좌측 1개 생성 배치 후 원상복귀
			MoveObjects[nextObjects].transform.position = new Vector2(-5.64f, 0);
			// The slot pushed past the right edge is recycled to the left, then the indices rotate
			// down by one mod 3, e.g. now 0, next 1, prev 2 becomes now 2, next 0, prev 1.
			nowObjects = (nowObjects == 0) ? 2 : nowObjects - 1;
			nextObjects = (nextObjects == 0) ? 2 : nextObjects - 1;
			prevObjects = (prevObjects == 0) ? 2 : prevObjects - 1;

			// 테마넘버 재조정 : n p 둘 다.
			nextTheme = ChoosedTheme;
			// Theme numbers shift the same way, e.g. prev 6, center 0, next 1 becomes prev 5,
			// center 6, next 0.
			ChoosedTheme = prevTheme;
			prevTheme = FindNextTheme(false, prevTheme);
			nowLockState = 0;
		}
		else if (direction == -1)
		{
			// 우측 1개, 좌측 0개 생성 배치 후 원상복귀
			MoveObjects[prevObjects].transform.position = new Vector2(5.64f, 0);
			// The mirror case: the slot pushed past the left edge goes to the right, and the
			// indices rotate up by one mod 3.
			nowObjects = (nowObjects == 2) ? 0 : nowObjects + 1;
			nextObjects = (nextObjects == 2) ? 0 : nextObjects + 1;
			prevObjects = (prevObjects == 2) ? 0 : prevObjects + 1;

			// 테마넘버 재조정 : n p 둘 다.
			prevTheme = ChoosedTheme;
			ChoosedTheme = nextTheme;
			nextTheme = FindNextTheme(true, nextTheme);
			nowLockState = 0;
		}

		// ColorBlock 바꿔야함
		// <휘릭> 에서 -> 커럴 인데 이미 구입한게 -> 초록으로 바꿔놔야하는데 노란색이 그대로 보이는 버그. (덕 or 삿 처럼)
		if (ThemeCost[prevTheme * 3 + ChoosedColor[prevTheme]] == 0) 
		{
			// A neighbour whose remembered color is unlocked is redrawn only if its slot was just
			// recycled; a locked one is reset to color 0 and redrawn, even after a cancelled
			// slide.
			if (direction == 1) ChangeSprites(prevObjects, prevTheme, ChoosedColor[prevTheme]);
		}
		else
		{
			ChoosedColor[prevTheme] = 0;
			ChangeSprites(prevObjects, prevTheme, 0);
		}

		if (ThemeCost[nextTheme * 3 + ChoosedColor[nextTheme]] == 0)
		{
			if (direction == -1) ChangeSprites(nextObjects, nextTheme, ChoosedColor[nextTheme]);
		}
		else
		{
			ChoosedColor[nextTheme] = 0;
			ChangeSprites(nextObjects, nextTheme, 0);
		}

		// Outer slots snap their block sizes now, since Update only animates the centered slot.
		ColorBlockScale(nextObjects);
		ColorBlockScale(prevObjects);

		AnimLockObjects[0].enabled = true;
		AnimLockObjects[1].enabled = true;
		AnimLockObjects[2].enabled = true;

		changeState = 0;
	}

	IEnumerator ClickLock(int state) // 1 : Press Unlock, 2: Unlock Yes, 3: Unlock No, 4 : BuyFailed
	{
		// The parameter state shadows the scene-phase field, so only the lock animation is
		// affected here; changeState 3 blocks new presses until the wait ends.
		changeState = 3;

		if (state <= 3)
		{
			AnimLockObjects[nowObjects].SetInteger("state", state);
			nowLockState = state;
		}
		else
		{
			AnimLockObjects[nowObjects].SetTrigger("cannotBuy");
			nowLockState = 0;
		}

		// The purchase is applied as soon as Yes is chosen, but the lock is hidden only after the
		// 0.5 second wait.
		if (state == 2) BuyTheme(ChoosedTheme, ChoosedColor[ChoosedTheme]);

		float timer = 0;
		float waitTime;
		// Wait lengths follow each lock step; a value of 0 would skip waiting, since timer starts
		// at 0.
		if (state == 0) waitTime = -0.01f; // Start Change Coroutine on Idle state (0)
		else if (state == 1) waitTime = 0.4f; // Idle -> Press is PressWay [Close to Far]
		else if (state == 2 || state == 3) waitTime = 0.5f; // Press -> Yes / Far to Close (Way Back)
		else waitTime = 0.2f; //fail

		while (timer < waitTime)
		{
			timer += Time.deltaTime;
			yield return null;
		}

		// After No, nowLockState returns to 0 so MoveLockObjects fades the idle lock renderers
		// again.
		if (state == 2) LockObjects[nowObjects].SetActive(false);
		else if (state == 3) nowLockState = 0;
		changeState = 0;
	}
	#endregion
}
