/*
 * Hides the in-game, endgame, pause and song-table UI and disables the main camera on Start.
 * MenuOnClickPlay swaps the play button for the song table.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public Camera MainCamera;
	public GameObject UIMainMenu;
	public GameObject UIInGame;
	public GameObject UIEndgame;
	public GameObject UIPause;
	public GameObject MenuPlayButton;
	public GameObject MenuTableSelectSong;


	void Start () {

		NGUITools.SetActive (UIInGame, false);
		NGUITools.SetActive (UIEndgame, false);
		NGUITools.SetActive (UIPause, false);
		NGUITools.SetActive (MenuTableSelectSong, false);
		MainCamera.enabled = false;
	}
	
	void Update () {
	}

	void MenuOnClickPlay(){
		Debug.Log ("MenuOnClickPlay");
		// Reverses the Start-time hiding of the song table.
		NGUITools.SetActive (MenuTableSelectSong, true);
		NGUITools.SetActive (MenuPlayButton, false);
	}



}
