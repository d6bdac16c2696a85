/*
 * Builds one play stage on a tray and keeps the tray moving. At Start, SetTarget reads the stage
 * number left in ParameterHandler.stage, picks a fixed list of prefab clones for it plus an
 * optional slide or turn speed, then spawns those clones as children of the tray and records how
 * many in targetNum. Every frame Update slides and turns the tray by those per-frame speeds and,
 * once it passes the right wall, moves it back by the distance between the two walls. A stage with
 * no matching case gets no objects and a motionless tray.
 */
using UnityEngine;
using System.Collections;

public class TrayController : MonoBehaviour
{
	//動く速さ
	float traySpeed = 0.0f;

	//回転する速さ
	float trayRotateSpeed = 0.0f;

	//左右の壁
	public GameObject sideBarRight;
	/// <summary>
	/// Only the x positions of the two walls are read; their gap is the wrap distance in Update.
	/// </summary>
	public GameObject sideBarLeft;

	//出すオブジェクト達
	public GameObject targetBox;
	public GameObject targetBox2;
	public GameObject targetBoxMiddle;
	public GameObject targetBoxMiddle2;
	public GameObject targetBoxSmallGum;
	public GameObject targetBoxSmall;
	public GameObject targetBoxSmallWhite;
	public GameObject targetCan;
	public GameObject targetDaruma;
	public GameObject targetBeerBottle;

	//出すオブジェクトの数
	public int targetNum = 1;

	/// <summary>
	/// SetTarget runs once here; the two speeds are private and set only there, so they hold for
	/// the whole scene.
	/// </summary>
	void Start ()
	{
		SetTarget ();
	}

	/// <summary>
	/// Speeds are per frame, not scaled by Time.deltaTime: at 60 fps traySpeed 0.1 covers 6 units a
	/// second and trayRotateSpeed 0.5 turns 30 degrees. Translate and Rotate act in the tray's own
	/// space; no stage sets both speeds, so a sliding tray never turns.
	/// </summary>
	void Update ()
	{

		//移動させる
		transform.Translate (new Vector3 (traySpeed, 0, 0));

		//回転させる
		transform.Rotate (new Vector3 (0, trayRotateSpeed, 0));

		//左右の壁に当たったら反対方向に進ませる
		float dist;
		Vector3 positionRight = sideBarRight.transform.position;
		// Only the right wall is tested, since SetTarget sets traySpeed only to 0 or 0.1.
		if (positionRight.x < transform.position.x) {
			// Moves back by the wall gap rather than reversing: with walls at x -10 and 10, a tray
			// at 10.05 shifts by -20 to about -9.95 and keeps sliding right.
			dist = positionRight.x - sideBarLeft.transform.position.x;
			transform.Translate (new Vector3 (-1 * dist, 0, 0));
		}
	}

	//ステージに応じて、出すオブジェクトを変えていく
	void SetTarget ()
	{
		// Set by the title screen's OnStageButtonClick before this scene loads; each case below
		// lays out one stage by that number.
		int stage = ParameterHandler.stage;


		// Holds Target objects; every case only adds to it and sets at most one of the two speeds.
		ArrayList targetList = new ArrayList ();

		switch (stage) {
		// Stage 1: a single targetBox on a still tray, so targetNum ends at 1.
		case 1:
			targetList.Add (new Target (targetBox, -0.1f, 3f, 0, 0, 0, 0));
			break;

		// Stage 2 reuses stage 1's numbers with targetBox2 and slides the tray 0.1 per frame.
		case 2:
			targetList.Add (new Target (targetBox2, -0.1f, 3f, 0, 0, 0, 0));
			traySpeed = 0.1f;
			break;

		// Stage 3 is stage 1 on a tray turning one degree per frame, a full turn every 360 frames.
		case 3:
			targetList.Add (new Target (targetBox, -0.1f, 3f, 0, 0, 0, 0));
			trayRotateSpeed = 1f;
			break;

		// Stage 4: two boxes at mirrored first numbers, -1.9 and 1.9, on a still tray.
		case 4:
			targetList.Add (new Target (targetBox, -1.9f, 3f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBox2, 1.9f, 3f, 0, 0, 0, 0));
			break;

		// Stage 5 passes targetBox2 a last number of 90, as stage 16 does too.
		case 5:
			targetList.Add (new Target (targetBox, -0.1f, 3f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBox2, 1f, 7, 0, 0, 0, 90));
			break;

		// Stage 6: two boxes, the second differing only by -2.5 in its third number, on a
		// one-degree turn.
		case 6:
			targetList.Add (new Target (targetBox, 0, 3f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBox2, 0, 3f, -2.5f, 0, 0, 0));
			trayRotateSpeed = 1f;
			break;

		// Stages 7, 8 and 9 share the same four-box list; 8 adds a 0.1 slide and 9 a one-degree
		// turn.
		case 7:
			targetList.Add (new Target (targetBoxSmall, 0f, 2f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 4f, 0, 0, 30, 0));
			targetList.Add (new Target (targetBoxSmall, 0f, 6f, 0, 0, 10, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 8f, 0, 0, -10, 0));
			break;

		case 8:
			targetList.Add (new Target (targetBoxSmall, 0f, 2f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 4f, 0, 0, 30, 0));
			targetList.Add (new Target (targetBoxSmall, 0f, 6f, 0, 0, 10, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 8f, 0, 0, -10, 0));

			traySpeed = 0.1f;
			break;

		case 9:	//ダルブレ危険
			targetList.Add (new Target (targetBoxSmall, 0f, 2f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 4f, 0, 0, 30, 0));
			targetList.Add (new Target (targetBoxSmall, 0f, 6f, 0, 0, 10, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0f, 8f, 0, 0, -10, 0));
			trayRotateSpeed = 1f;
			break;

		// Stage 10: five small boxes on a half-degree turn, 720 frames per revolution.
		case 10:
			targetList.Add (new Target (targetBoxSmall, -2f, 2f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 2f, 2f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, -1f, 4f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 1f, 4f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 0f, 6f, 0, 0, 0, 0));

			trayRotateSpeed = 0.5f;
			break;

		// Stages 11 to 13 use only targetBoxMiddle2: one box sliding, then three turning, then
		// three still.
		case 11:
			targetList.Add (new Target (targetBoxMiddle2, -0, 2, 0, 0, 0, 0));

			traySpeed = 0.1f;
			break;

		case 12:
			targetList.Add (new Target (targetBoxMiddle2, 0, 7, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, -1.1f, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, 1.1f, 2, 0, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 13:
			targetList.Add (new Target (targetBoxMiddle2, 0, 2, -0, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, -1.1f, 2, 1, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, 1.1f, 2, 1, 0, 0, 0));
			break;

		// Stages 14 to 17 centre on targetBoxSmallGum: one sliding, three turning, four plus a
		// targetBox2 sliding, then six still.
		case 14:
			targetList.Add (new Target (targetBoxSmallGum, -0, 2, 0, 0, 0, 0));
			traySpeed = 0.1f;
			break;

		case 15:
			targetList.Add (new Target (targetBoxSmallGum, -0.5f, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0.5f, 4, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -0, 6, 2, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 16:
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBox2, 0, 7, 0, 0, 0, 90));

			traySpeed = 0.1f;
			break;

		case 17:
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -0, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, -2, 0, 0, 0));
			break;

		// Stage 18: two targetBox entries mirrored in their first and fifth numbers, plus one
		// targetBox2, on a sliding tray.
		case 18:
			targetList.Add (new Target (targetBox, -2, 3, 0, 0, 30, 0));
			targetList.Add (new Target (targetBox, 2, 3, 0, 0, -30, 0));
			targetList.Add (new Target (targetBox2, 0, 3, 2, 0, 0, 0));

			traySpeed = 0.1f;
			break;

		// Stage 19: twelve gum boxes, first numbers -2, 0 and 2 crossed with second numbers 2, 4,
		// 6 and 8, giving targetNum 12.
		case 19:
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 8, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 8, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 8, 0, 0, 0, 0));
			break;

		// Stage 20: two gum boxes and two targetBoxMiddle2 on a half-degree turn.
		case 20:
			targetList.Add (new Target (targetBoxSmallGum, -1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, -3, 3f, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxMiddle2, 3, 3f, 2, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 21: four small boxes at ±1 in the first and third numbers and one white box with
		// second number 4 in the middle.
		case 21:
			targetList.Add (new Target (targetBoxSmall, -1, 2, 1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 1, 2, 1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, -1, 2, -1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 1, 2, -1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 4, 0, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 22:
			targetList.Add (new Target (targetBoxSmallWhite, 0, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 4, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 6, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 0, 2, -2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 0, 4, -2, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 23: fifteen gum boxes, the longest list in this switch, on a sliding tray;
		// targetNum ends at 15.
		case 23:
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 4, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 6, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 6, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 6, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 0, 0, 0, 0));
			traySpeed = 0.1f;
			break;

		// Stage 24: nine white boxes at second number 2, then four small ones and a white one
		// higher up, fourteen in all, turning.
		case 24:
			targetList.Add (new Target (targetBoxSmallWhite, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 2, 0, 0, 0, 0));

			targetList.Add (new Target (targetBoxSmallWhite, -2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 2, 2, 0, 0, 0));

			targetList.Add (new Target (targetBoxSmallWhite, -2, 2, -2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 2, -2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 2, -2, 0, 0, 0));

			targetList.Add (new Target (targetBoxSmall, -1, 4, 1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 1, 4, 1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, -1, 4, -1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 1, 4, -1, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 0, 6, 0, 0, 0, 0));	
			trayRotateSpeed = 0.5f;
			break;

		// Stages 25 to 36 each include targetDaruma, and every targetDaruma entry in this switch
		// ends with -90, -90, 0.
		case 25:
			targetList.Add (new Target (targetDaruma, -0.1f, 3f, 0, -90, -90, 0));
			break;

		// Stage 26 is stage 25 with a 0.1 slide.
		case 26:
			targetList.Add (new Target (targetDaruma, -0.1f, 3f, 0, -90, -90, 0));
			traySpeed = 0.1f;
			break;

		case 27:
			targetList.Add (new Target (targetBoxSmallGum, -1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetDaruma, 0, 3f, -3.5f, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 28 stacks two darumas with second numbers 3 and 8 on a still tray.
		case 28:
			targetList.Add (new Target (targetDaruma, -0.1f, 3f, 0, -90, -90, 0));
			targetList.Add (new Target (targetDaruma, -0.1f, 8f, 0, -90, -90, 0));
			break;

		case 29:
			targetList.Add (new Target (targetBoxSmallWhite, -0.1f, 2f, 0.9f, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, -0.1f, 4f, 0.9f, 0, 0, 0));
			targetList.Add (new Target (targetDaruma, -0.1f, 7f, 0.9f, -90, -90, 0));
			break;

		case 30:
			targetList.Add (new Target (targetDaruma, -0.1f, 3f, 0, -90, -90, 0));
			targetList.Add (new Target (targetBoxSmallWhite, -0.1f, 7f, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, -0.1f, 10f, 0, 0, 0, 0));
			break;

		// Stages 31 to 34 all turn at half a degree per frame and spread two or three objects up
		// to 3.5 out in the first or third number.
		case 31:
			targetList.Add (new Target (targetDaruma, -3.5f, 3f, 0, -90, -90, 0));
			targetList.Add (new Target (targetDaruma, 3.5f, 3f, 0, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 32:
			targetList.Add (new Target (targetDaruma, -3.5f, 3f, 1.5f, -90, -90, 0));
			targetList.Add (new Target (targetDaruma, 3.5f, 3f, 1.5f, -90, -90, 0));
			targetList.Add (new Target (targetDaruma, 0, 3f, -3.5f, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 33:
			targetList.Add (new Target (targetDaruma, 0, 3f, -1, -90, -90, 0));
			targetList.Add (new Target (targetBox, 0, 3, 3, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 34:
			targetList.Add (new Target (targetBox2, 0, 3, -3.5f, 0, 0, 0));
			targetList.Add (new Target (targetDaruma, 0, 3f, 0, -90, -90, 0));
			targetList.Add (new Target (targetBox, 0, 3, 3.5f, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 35: a 3 by 3 grid of gum boxes plus one daruma, ten objects, still.
		case 35:	//ダルブレ危険
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetDaruma, 0, 3, -3.5f, -90, -90, 0));
			break;

		case 36:
			targetList.Add (new Target (targetBoxSmallWhite, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 2, 2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, -2, 2, -2, 0, 0, 0));
			targetList.Add (new Target (targetDaruma, 0, 5, 0, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stages 37 to 45 each include targetBeerBottle; stage 37 has just one bottle with its
		// first three numbers at 0.
		case 37:
			targetList.Add (new Target (targetBeerBottle, 0, 0, 0, -90, -90, 0));
			break;

		case 38:
			targetList.Add (new Target (targetBeerBottle, 0, 0, 3, -90, -90, 0));
			targetList.Add (new Target (targetBoxSmallGum, 0, 2, -2, 0, 0, 0));
			break;

		case 39:
			targetList.Add (new Target (targetBeerBottle, 0, 0, 3, -90, -90, 0));
			targetList.Add (new Target (targetBoxSmallGum, -1, 2, -2, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 2, -2, 0, 0, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 40: two bottles mirrored at third numbers 3 and -3, turning.
		case 40:	//ダルブレ危険
			targetList.Add (new Target (targetBeerBottle, 0, 0, 3, -90, -90, 0));
			targetList.Add (new Target (targetBeerBottle, 0, 0, -3, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		// Stage 41 has three bottles, more than any other stage, on a half-degree turn.
		case 41:	//add
			targetList.Add (new Target (targetBeerBottle, 3, 0, 2, -90, -90, 0));
			targetList.Add (new Target (targetBeerBottle, 3, 0, -2, -90, -90, 0));
			targetList.Add (new Target (targetBeerBottle, -3, 0, 0, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 42:
			targetList.Add (new Target (targetBoxSmallGum, -1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -1, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -1, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 1, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBeerBottle, 0, 0, 3, -90, -90, 0));
			break;

		case 43:
			targetList.Add (new Target (targetDaruma, -0.1f, 3f, 2, -90, -90, 0));
			targetList.Add (new Target (targetBeerBottle, 0, 0, -3, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 44:
			targetList.Add (new Target (targetBoxSmallGum, -2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 2, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 4, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, -2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallGum, 2, 6, 0, 0, 0, 0));
			targetList.Add (new Target (targetBeerBottle, 0, 0, 3, -90, -90, 0));
			trayRotateSpeed = 0.5f;
			break;

		case 45:
			targetList.Add (new Target (targetBoxSmallWhite, 0, 2, 3, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 2, 2, 3, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmall, 0, 4, 3, 0, 0, 0));
			targetList.Add (new Target (targetBoxSmallWhite, 2, 4, 3, 0, 0, 0));
			// The only bottle entry with a nonzero second number (3) and 0 rather than -90 as its
			// fourth number.
			targetList.Add (new Target (targetBeerBottle, 2, 3, -2, 0, -90, 0));
			trayRotateSpeed = 0.5f;
			break;
		}


		// Each clone goes to the tray's world position plus the Target's x, y and z, added along
		// world axes rather than the tray's own, and takes the Target's three angles as its world
		// Euler rotation.
		foreach (Target target in targetList) {
			GameObject o = GameObject.Instantiate (target.gameObject, new Vector3 (transform.position.x + target.x, transform.position.y + target.y, transform.position.z + target.z), Quaternion.Euler (target.angleX, target.angleY, target.angleZ)) as GameObject;
			// Parenting ties each clone's transform to the tray's, so Update's slide, turn and
			// wrap carry it along.
			o.transform.parent = transform;

			// Set on every pass to the same list size, so it ends equal to the number of clones;
			// with no matching case the loop never runs and targetNum keeps its prior value, 1
			// unless changed in the inspector.
			targetNum = targetList.Count;
		}


	}
}
