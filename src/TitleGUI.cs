/*
 * Keeps the title music object alive across scene loads, sets a 1280x720 window when the width
 * differs, restarts the music whenever it stops, and loads Credits on a left click.
 */
using UnityEngine;

[System.Serializable]
public class TitleGUI : MonoBehaviour {

	public GameObject TitleMusicPlayer;
	
	// Initialization
	public void Awake () {
		DontDestroyOnLoad(TitleMusicPlayer.gameObject);
	}

	public void Start () {
		
		if (Screen.width != 1280) {
			Screen.SetResolution (1280, 720, false);
		}
		TitleMusicPlayer.audio.Play ();

	}
	
	// Update is called once per frame
	public void Update () {
		
		if(!TitleMusicPlayer.audio.isPlaying)
			TitleMusicPlayer.audio.Play();

		if (Input.GetMouseButtonDown (0)) {
			Application.LoadLevel ("Credits");
		}
	}
}
