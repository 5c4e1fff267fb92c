/*
 * Runs the menus of the title, settings ("settei") and stage-select scenes: Update turns up/down
 * input into a wrapping cursor in the static iti, Guikousinn shows the highlight objects for the
 * current scene, and kettei acts on the choice after a short delay for its sound. In settings it
 * toggles the "kiisuta" key-binding setting; in stage select, gamesutato sets the run flags read
 * by the stage scripts and loads the chosen stage. Static fields keep cursor and run state across
 * scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class taitoru : MonoBehaviour
{
	public GameObject Buttonn1; 
	public GameObject Buttonn1b; 
	public GameObject Buttonn2; 
	public GameObject Buttonn2b; 
	public GameObject Buttonn3; 
	public GameObject Buttonn3b;
	public Text highScoreLabel;
	
	private AudioSource oto1;
	private AudioSource oto2;
	private AudioSource oto3;
	
	/// <summary>
	/// Cursor position, counted from 1; static, so it survives scene loads and is reset to 1 only
	/// when the title scene starts.
	/// </summary>
	public static int iti;
	/// <summary>
	/// Latch that lets a held stick move the cursor once; cleared on any frame with no menu input.
	/// </summary>
	private int osi;
	/// <summary>
	/// Number of menu entries; ue and sita wrap within 1 to this value.
	/// </summary>
	public int koumokusuu;
	
	/// <summary>
	/// 1 for a continuous run through the stages, 0 for a single stage.
	/// </summary>
	public static int toosi;
	/// <summary>
	/// Carried time, reset to 0 by gamesutato and set from jikann.Score by the player script.
	/// </summary>
	public static int timekei;
	public static int modonasi;
	
	public void Start ()
{
		AudioSource[] audios = GetComponents<AudioSource>();
		oto1 = audios[0];
		oto2 = audios[1];
		oto3 = audios[2];
		
		if (Application.loadedLevelName == "taitoru")
		{
			iti = 1;
		}
		Guikousinn ();
		
		modonasi = 0;
		PlayerPrefs.GetInt("kiisuta", 0);
		
		highScoreLabel.text = "High Score : " +  PlayerPrefs.GetInt("HighScore") + "m";
	}
	
	void Update ()
	{
		if (Score.guikousinnsite == 1 )
		{
			Score.guikousinnsite = 0;
			
			Guikousinn();
		}
		
		if (Application.loadedLevelName == "taitoru" )
		{
			if (BGM.bann == 0)
			{
				koumokusuu = 2;
			}
			else
			{
				koumokusuu = 3;
			}
		}
		else 
		{
			// Stage select offers one entry more than Score.kuriasuu, capped at 5: kuriasuu 2
			// gives 3 entries, 7 gives 5.
			koumokusuu= Score.kuriasuu + 1;
			
			if (koumokusuu > 5)
			{
				koumokusuu = 5;
			}
		}
		
		
		// GetAxis reports a held stick every frame, so osi makes one tilt move the cursor only
		// once.
		if (Input.GetKeyDown("up") || Input.GetAxis("axis4") < -0.3 || Input.GetKeyDown("w") )
		{
			if (osi == 0)
			{
				ue ();
			}
			osi = 1;
		}
		else if (Input.GetKeyDown("down") || Input.GetAxis("axis4") > 0.3 || Input.GetKeyDown("s") )
		{
			if (osi == 0)
			{
				sita ();
			}
			osi = 1;
		}
		else if (Input.GetButtonDown("Fire2") || Input.GetButtonDown("Fire3") || Input.GetKeyDown("return") || Input.GetKeyDown ("enter") || Input.GetKeyDown ("z") || Input.GetKeyDown ("space") )
		{
			modonasi = 1;
			kettei ();
		}
		else
		{
			osi = 0;
		}
		
		
		if (Application.loadedLevelName == "settei" )
		{
			// Any cancel key leaves settings; the 0.1 s delay lets the sound start.
			if (Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire4") || Input.GetKeyDown("x") || Input.GetKeyDown("escape") || Input.GetKeyDown("backspace") || Input.GetKeyDown("right shift") || Input.GetKeyDown("left shift") )
			{
				oto3.Play();
				Invoke("Return", 0.1f);
			}
		}
	}
	
	void Return ()
	{
		SceneManager.LoadScene("taitoru");
	}
	
	public void kettei (){
		oto1.Play();
		
		if (Application.loadedLevelName == "taitoru" )
		{
			// Disabling the component blocks further input while the chosen action waits to run.
			enabled = false;
			
			if (iti == 1)
			{
				Invoke ("sutatoK", 0.25f);
			}
			else if ( iti == 2)
			{
				Invoke ("setteihe", 0.25f);
			}
			else if ( iti == 3)
			{
				Invoke ("Quit", 0.4f);
			}
		}
		
		else if (Application.loadedLevelName == "settei" )
		{
			// Flips between 0 and 1, then redraws the binding labels.
			if (PlayerPrefs.GetInt("kiisuta", 0) == 0)
			{
				PlayerPrefs.SetInt("kiisuta", 1);
			}
			else if (PlayerPrefs.GetInt("kiisuta", 0) == 1)
			{
				PlayerPrefs.SetInt("kiisuta", 0);
			}
			
			Guikousinn ();
		}
		else 
		{
			enabled = false;
			Invoke("gamesutato", 0.4f );
		}
	}
	
	void setteihe()
	{
		SceneManager.LoadScene("settei");
	}
	
	void sutatoK()
	{
		BGM.sutesere();
	}
	
	void Quit()
	{
		Application.Quit();
	}
	
	void gamesutato (){
		yunikonn.saisei = 1;
		jikann.timeover = 0;
		timekei = 0;
		
		// Entry 5 starts a continuous run from the first stage of the normal or Ura set, chosen by
		// which select scene is open; other entries load one stage by number, e.g. iti 3 loads
		// "Stage1-3".
		if (iti == 5)
		{
			toosi = 1;
			
			if (Application.loadedLevelName == "StageA" )
			{
				SceneManager.LoadScene("Stage1-1");
			}
			else if (Application.loadedLevelName == "StageAura" )
			{
				SceneManager.LoadScene("UraStage1-1");
			}
		}
		else 
		{
			toosi = 0;
			
			if (Application.loadedLevelName == "StageA" )
			{
				SceneManager.LoadScene("Stage1-" + iti);
			}
			if (Application.loadedLevelName == "StageAura" )
			{
				SceneManager.LoadScene("UraStage1-" + iti);
			}
		}
	}
	
	public void ue (){
		if (Application.loadedLevelName == "settei" )
		{
			return;
		}
		
		oto2.Play();
		
		// Wraps around: moving up from 1 goes to the last entry.
		iti--;
		if ( iti < 1)
		{
			iti = koumokusuu;
		}
		
		Guikousinn ();
	}
	
	public void sita (){
		if (Application.loadedLevelName == "settei" )
		{
			return;
		}
		
		oto2.Play();
		
		// With 3 entries, moving down from 3 returns to 1.
		iti++;
		if ( iti > koumokusuu)
		{
			iti = 1;
		}
		
		Guikousinn ();
	}
	
	public void Guikousinn (){
		if (Application.loadedLevelName == "settei" )
		{
			if (PlayerPrefs.GetInt("kiisuta", 0) == 0 )
            {
				Buttonn1.SetActive(true);
				Buttonn1b.SetActive(false);
				Buttonn2.SetActive(true);
				Buttonn2b.SetActive(false);
            }
			else if (PlayerPrefs.GetInt("kiisuta", 0) == 1 )
            {
				Buttonn1b.SetActive(true);
				Buttonn1.SetActive(false);
				Buttonn2b.SetActive(true);
				Buttonn2.SetActive(false);
            }
		}
		else if (Application.loadedLevelName == "taitoru" )
		{
			if (iti == 1)
			{
				Buttonn1b.SetActive(true);
				Buttonn2b.SetActive(false);
				Buttonn3b.SetActive(false);
			}
			else if ( iti == 2)
			{
				Buttonn1b.SetActive(false);
				Buttonn2b.SetActive(true);
				Buttonn3b.SetActive(false);
			}
			else if ( iti == 3)
			{
				Buttonn1b.SetActive(false);
				Buttonn2b.SetActive(false);
				Buttonn3b.SetActive(true);
			}
		}
		else 
		{
			// In stage select one of five objects is active, in the order Buttonn1, Buttonn1b,
			// Buttonn2, Buttonn2b, Buttonn3 for iti 1 to 5.
			if (iti == 1)
			{
				Buttonn1.SetActive(true);
				Buttonn1b.SetActive(false);
				Buttonn2.SetActive(false);
				Buttonn2b.SetActive(false);
				Buttonn3.SetActive(false);
			}
			else if ( iti == 2)
			{
				Buttonn1.SetActive(false);
				Buttonn1b.SetActive(true);
				Buttonn2.SetActive(false);
				Buttonn2b.SetActive(false);
				Buttonn3.SetActive(false);
			}
			else if ( iti == 3)
			{
				Buttonn1.SetActive(false);
				Buttonn1b.SetActive(false);
				Buttonn2.SetActive(true);
				Buttonn2b.SetActive(false);
				Buttonn3.SetActive(false);
			}
			else if ( iti == 4)
			{
				Buttonn1.SetActive(false);
				Buttonn1b.SetActive(false);
				Buttonn2.SetActive(false);
				Buttonn2b.SetActive(true);
				Buttonn3.SetActive(false);
			}
			else if ( iti == 5)
			{
				Buttonn1.SetActive(false);
				Buttonn1b.SetActive(false);
				Buttonn2.SetActive(false);
				Buttonn2b.SetActive(false);
				Buttonn3.SetActive(true);
			}
		}
	}
	
	public void OnStartButtonClicked()
	{
		// Opens the system browser on a share page with a fixed, URL-escaped message.
		Application.OpenURL(
		"http://twitter.com/intent/tweet?text=" + WWW.EscapeURL("プレイなう。高速横スクロールアクション http://game-host.example/HaneruYatu.html #ユニティちゃんが跳ねるやつ"));
	}
}
