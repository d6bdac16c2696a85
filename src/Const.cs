/*
 * Static stage limits; MAX_STAGE marks the last playable stage.
 */
using UnityEngine;

public class Const : MonoBehaviour {

	//ステージ数
	public static int STAGE_IN_PAGE = 9;

	//掲載MAXページ数
	public static int MAX_PAGE = 1;

	//掲載MAXステージ数
	public static int MAX_STAGE = 45;
}
