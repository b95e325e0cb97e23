/*
 * Shows full-screen black or white fade overlays under a UI root whenever other code sets one of
 * the static request flags. Update serves one request per frame; its handler cancels any pending
 * delayed white fade-out, destroys every overlay added before and clears the list. It then adds a
 * copy of the matching prefab as a child of the UI root, activates it and records it. The white
 * fade-out alone is added one second later.
 */
using UnityEngine;
using System.Collections.Generic;

public class FadeEffect : MonoBehaviour
{
	public GameObject _fadeoutBlack;
	public GameObject _fadeoutWhite;
	public GameObject _fadeinBlack;
	public GameObject _fadeinWhite;
	public GameObject _uiRoot;

	public static bool fadeOut_black;	// フェードアウトオブジェクト生成用trueになったら、下でfalseに
	public static bool fadeIn_black;	// フェードインオブジェクト生成用trueになったら、下でfalseに
	public static bool fadeOut_white;	// フェードアウトオブジェクト生成用trueになったら、下でfalseに
	public static bool fadeIn_white;	// フェードインオブジェクト生成用trueになったら、下でfalseに
	public static bool faObjDelete;

	/// <summary>
	/// The list is emptied before each new overlay is added, so it holds only overlays from the
	/// latest request.
	/// </summary>
	private List<GameObject> FbObj = new List<GameObject> ();	// FadeのRootObjectを削除するために使う

	void Start ()
	{
		// Start clears the four request flags but leaves faObjDelete as it was.
		fadeIn_black = false;
		fadeOut_black = false;
		fadeOut_white = false;
		fadeIn_white = false;
	}

	void Update ()
	{
		if (faObjDelete == true) {	// フェードでUIに重ねているオブジェクトを削除するかどうか
			// faObjDelete stays true only while a black fade-in request is pending; true with
			// fadeIn_black false becomes false this frame.
			faObjDelete = fadeIn_black;
		}

		// Order sets priority: with black-out and white-in both set, black-out runs now and
		// white-in waits a frame.
		if (fadeOut_black == true) {
			fadeOut_black = false;
			FadeOutB1 ();
		} else if (fadeIn_black == true) {
			fadeIn_black = false;
			FadeInB1 ();
		} else if (fadeOut_white == true) {
			fadeOut_white = false;
			FadeOutW1 ();
		} else if (fadeIn_white == true) {
			fadeIn_white = false;
			FadeInW1 ();
		}
	}

	void FadeOutB1() {	// UI等で重なってしまい削除できないのを、ここで削除
		// Cancelling first keeps a delayed white fade-out from adding its overlay after this one.
		CancelInvoke ("FadeOutWhite");
		for (int i = 0; FbObj.Count > i; i++)
		{
			// Destroyed Unity objects compare equal to null, so entries removed elsewhere are
			// skipped.
			if (FbObj[i] != null && FbObj[i].gameObject != null) {
				DestroyImmediate (FbObj [i].gameObject);
			}
		}
		FbObj.Clear ();
		FadeOutBlack ();
	}
	// 黒フェードアウト
	void FadeOutBlack() {
		// SetActive(true) below shows the copy even if the prefab is stored inactive.
		GameObject frame = NGUITools.AddChild (_uiRoot.gameObject, _fadeoutBlack);
		frame.SetActive (true);
		FbObj.Add (frame);	// リストに保存
	}
	
	void FadeInB1() {
		CancelInvoke ("FadeOutWhite");
		for (int i = 0; FbObj.Count > i; i++)
		{
			if (FbObj[i] != null && FbObj[i].gameObject != null) {
				DestroyImmediate (FbObj [i].gameObject);
				}
		}
		FbObj.Clear ();
		FadeInBlack ();
	}
	// 黒フェードイン
	void FadeInBlack() {
		GameObject frame = NGUITools.AddChild (_uiRoot.gameObject, _fadeinBlack);
		frame.SetActive (true);
		FbObj.Add (frame);	// リストに保存
	}

	void FadeOutW1() {
		CancelInvoke ("FadeOutWhite");
		for (int i = 0; FbObj.Count > i; i++)
		{
			if (FbObj[i] != null && FbObj[i].gameObject != null) {
				DestroyImmediate (FbObj [i].gameObject);
			}
		}
		FbObj.Clear ();
		// The white fade-out is added one second later, unless a request served during that second
		// cancels it.
		Invoke ("FadeOutWhite", 1.0f);
	}
	// 白フェードアウト
	void FadeOutWhite() {
		GameObject frame = NGUITools.AddChild (_uiRoot.gameObject, _fadeoutWhite);
		frame.SetActive (true);
		FbObj.Add (frame);	// リストに保存
	}
	
	void FadeInW1() {
		CancelInvoke ("FadeOutWhite");
		for (int i = 0; FbObj.Count > i; i++)
		{
			if (FbObj[i] != null && FbObj[i].gameObject != null) {
				DestroyImmediate (FbObj [i].gameObject);
			}
		}
		FbObj.Clear ();
		FadeInWhite ();
	}
	// 白フェードイン
	void FadeInWhite() {
		GameObject frame = NGUITools.AddChild (_uiRoot.gameObject, _fadeinWhite);
		frame.SetActive (true);
		FbObj.Add (frame);	// リストに保存
	}
}
