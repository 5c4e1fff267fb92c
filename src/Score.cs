/*
 * Builds the best-times screen for StageA or StageAura. Start formats five saved times through
 * jikannkeisann and counts the nonzero ones in kuriasuu, which decides how many stage buttons stay
 * visible. Update sends cancel-type inputs back to the title scene and, once ura1deru is set,
 * turns one left or right press into a BGM stage switch.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Score : MonoBehaviour {
	public Text sukoa1;
	public Text sukoa2;
	public Text sukoa3;
	public Text sukoa4;
	public Text sukoa5;
	public GameObject Buttonn1;
	public GameObject Buttonn1b;
	public GameObject Buttonn2;
	public GameObject Buttonn2b;
	public GameObject Buttonn3;
	public GameObject Buttonn3b;
	AudioSource oto1;
	AudioSource oto2;
	AudioSource oto3;
	int sukoaK;
	int duration;
	int funn;
	int byou;
	string label;
	static public int kuriasuu;
	static public int guikousinnsite;
	int osi=0;
	void Start () {
		// Needs at least three AudioSource components in a fixed order: index 1 sounds on left or
		// right, index 2 on return.
		AudioSource[] audios =GetComponents<AudioSource>();
		oto1=audios[0];
		oto2=audios[1];
		oto3=audios[2];
		// Reset first, since each jikannkeisann call adds one per nonzero time.
		kuriasuu=0;
		yunikonn.kuria=0;
		yunikonn.kuria2=0;
		if(Application.loadedLevelName=="StageA"){
			sukoaK = PlayerPrefs.GetInt ("ScoreA1", 0);
			jikannkeisann ();
			sukoa1.text = "　１-１　　　"+label;
			sukoaK = PlayerPrefs.GetInt ("ScoreA2", 0);
			jikannkeisann ();
			sukoa2.text = "　１-２　　　"+label;
			sukoaK = PlayerPrefs.GetInt ("ScoreA3", 0);
			jikannkeisann ();
			sukoa3.text = "　１-３　　　"+label;
			sukoaK = PlayerPrefs.GetInt ("ScoreA4", 0);
			jikannkeisann ();
			sukoa4.text = "　１-４　　　"+label;
			sukoaK = PlayerPrefs.GetInt ("ScoreA5", 0);
			jikannkeisann ();
			sukoa5.text = "　All Play　　"+label;
		}else if(Application.loadedLevelName=="StageAura"){
			sukoaK = PlayerPrefs.GetInt ("UraScoreA1", 0);
			jikannkeisann ();
			sukoa1.text = "  裏１-１　 　"+label;
			sukoaK = PlayerPrefs.GetInt ("UraScoreA2", 0);
			jikannkeisann ();
			sukoa2.text = "  裏１-２　 　"+label;
			sukoaK = PlayerPrefs.GetInt ("UraScoreA3", 0);
			jikannkeisann ();
			sukoa3.text = "  裏１-３ 　　"+label;
			sukoaK = PlayerPrefs.GetInt ("UraScoreA4", 0);
			jikannkeisann ();
			sukoa4.text = "  裏１-４ 　　"+label;
			sukoaK = PlayerPrefs.GetInt ("UraScoreA5", 0);
			jikannkeisann ();
			sukoa5.text = "  裏All Play 　"+label;
		}
		// With kuriasuu 2, Buttonn1 and Buttonn1b stay and Buttonn2 and Buttonn2b are hidden; any
		// other scene name leaves kuriasuu 0 and hides all four.
		if (kuriasuu < 1) {
			Buttonn1.SetActive(false);
		}
		if (kuriasuu < 2) {
			Buttonn1b.SetActive(false);
		}
		if (kuriasuu < 3) {
			Buttonn2.SetActive(false);
		}
		if (kuriasuu < 4) {
			Buttonn2b.SetActive(false);
		}
		if (PlayerPrefs.GetInt("ura1deru",0) == 1) {
			Buttonn3.SetActive(true);
			Buttonn3b.SetActive(true);
		}
		// E.g. taitoru.iti 4 with kuriasuu 2 falls back to 1 and raises guikousinnsite.
		if (kuriasuu < taitoru.iti - 1) {
			taitoru.iti = 1;
			guikousinnsite=1;
		}
	}
	/// <summary>
	/// Writes sukoaK seconds into label as "Time mm:ss", e.g. 125 gives funn 2, byou 5 and "Time
	/// 02:05"; callers read label right after.
	/// </summary>
	public void jikannkeisann () {
		if (sukoaK > 0) {
			kuriasuu=kuriasuu+1;
		}
		duration = sukoaK;
		if (duration >= 60) {
			funn = duration / 60;
			byou = duration - (funn * 60);
		} else {
			funn = 0;
			byou = duration;
		}
		label = string.Empty;
		if (funn < 10) {
			label += "0";
		}
		label += funn + ":";
		if (byou < 10) {
			label += "0";
		}
		label += byou;
		label = "Time " + label;
	}
	void Update () {
		if (Input.GetButtonDown("Fire1")||Input.GetButtonDown("Fire4")||Input.GetKeyDown("x")||Input.GetKeyDown (KeyCode.Escape)||Input.GetKeyDown (KeyCode.Backspace)||Input.GetKeyDown (KeyCode.RightShift)||Input.GetKeyDown (KeyCode.LeftShift)) {
			// Return runs 0.05 s later, after oto3 has started; nothing happens while
			// taitoru.modonasi is nonzero.
			if (taitoru.modonasi == 0) {
				oto3.Play();
				Invoke ("Return",0.05f);
			}
		}
		if (PlayerPrefs.GetInt("ura1deru",0) == 1) {
			if( Input.GetKey("left")||Input.GetAxis("axis3")<-0.3||Input.GetKey("a")){
				// osi latches a held direction so hidari or migi fire once per press, clearing
				// only when neither side is held.
				if(osi==0){
				hidari ();
				}
				osi=1;
			}else if( Input.GetKey("right")||Input.GetAxis("axis3")>0.3||Input.GetKey("d")){
				if(osi==0){
					migi ();
				}
				osi=1;
			}else{
				osi=0;
			}
		}
	}
	void Return(){
		taitoru.iti = 1;
		SceneManager.LoadScene ("taitoru");
	}
	public void hidari () {
		oto2.Play();
		Invoke ("koumoku", 0.3f);
	}
	public void migi () {
		oto2.Play();
		Invoke ("koumoku", 0.3f);
	}
	/// <summary>
	/// StageAura sets playsuteji 0 and StageA sets 1; any other scene leaves it unchanged before
	/// BGM.sutesere runs.
	/// </summary>
	public void koumoku () {
		if (Application.loadedLevelName == "StageAura") {
			BGM.playsuteji=0;
		} else if(Application.loadedLevelName == "StageA"){
			BGM.playsuteji=1;
		}
		BGM.sutesere ();

	}
}
