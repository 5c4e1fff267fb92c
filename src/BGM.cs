using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The music, spawned once by BGMk; also keeps which stage set is played and whether the game can quit.
/// </summary>
public class BGM : MonoBehaviour
{
	/// <summary>
	/// 0 the normal stage set, 1 the hidden (Ura) set.
	/// </summary>
	public static int playsuteji;
	/// <summary>
	/// 1 where the title offers Quit, 0 in the browser edition.
	/// </summary>
	public static int bann;
	
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		gameObject.name = "target";
		if (Application.platform == RuntimePlatform.WebGLPlayer)
		{
			bann = 0;
		}
		else
		{
			bann = 1;
		}
		GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Loads the stage select of the set being played.
	/// </summary>
	public static void sutesere ()
	{
		if (playsuteji == 0)
		{
			SceneManager.LoadScene("StageA");
		}
		else
		{
			SceneManager.LoadScene("StageAura");
		}
	}
}
