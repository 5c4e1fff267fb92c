/*
 * Drives a side-scrolling player character: each frame Update reads keyboard and gamepad input,
 * moves a CharacterController along its local forward axis, and sets animator flags and trail
 * effects. Jumps and short dashes interact through timers scheduled with Invoke, so a jump started
 * within 0.3 s of a dash start becomes a higher jump. Touching an "aka"-tagged object kills the
 * character and reloads the scene, while entering a "goru" trigger runs the clear sequence. That
 * sequence either loads the next stage of a run or shows the clear panel and stores a best time in
 * PlayerPrefs. Static fields carry flags between scenes and to other scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityChan
{
	enum MouseButtonDown
	{
	    MBD_LEFT    = 0,
	    MBD_RIGHT   = 1,
	    MBD_MIDDLE  = 2,
	}
}
	
public class yunikonn : MonoBehaviour
{
		private CharacterController controller;
		private Animator animator;
		
		private AudioSource oto1;
		private AudioSource oto2;
		private AudioSource oto3;
		private AudioSource oto4;
		private AudioSource oto5;
		private AudioSource oto6;
		private AudioSource oto7;
		
		public float gravity;				// 重力
		public float speedZ; 				// 前後速度
		public float speedJump;				// ジャンプ速度
    	public GameObject effectPrefab; 
		public GameObject effectPrefab2;	
		public GameObject effectPrefab3;		
		public Vector3 effectRotation;

		private Vector3 moveDirection = Vector3.zero;	// 移動方向

		/// <summary>
		/// Facing and pose: -1 and 1 face left and right, 2 and 3 are the down and up poses;
		/// movement, jumping and dashing happen only while it is below 2.
		/// </summary>
		private float muki;
		/// <summary>
		/// Highest y reached since leaving the ground; Update compares it with the current y to
		/// tell rising from falling.
		/// </summary>
		private float Yiti;
        /// <summary>
        /// 1 while a dash is running; it blocks steering input so the dash speed in moveDirection.z
        /// is not overwritten.
        /// </summary>
        private float hasi;
		/// <summary>
		/// Buffered dash request: a dash press sets it, and hasiru consumes it on a later frame.
		/// </summary>
		private float hasi2;
		/// <summary>
		/// Count of dash starts in the last 0.3 s; each hasiru adds one and hasi3kesi removes it
		/// again, and a nonzero count turns a jump into the high jump.
		/// </summary>
		private float hasi3;
		/// <summary>
		/// 1 from a high jump until the character starts falling; while set and not dashing, a dust
		/// effect is spawned every frame.
		/// </summary>
		private float dai;
		/// <summary>
		/// 1 after death or clear; it blocks jumping, steering, dashing and rotation in Update.
		/// </summary>
		public float si;
		
       	 public GameObject kuriaPanel;
       	 public GameObject gaido;
       	 public GameObject gaido2;
       	 public GameObject deru;
		/// <summary>
		/// Stored best time for this stage in seconds, read once in Start and shown as minutes and
		/// seconds.
		/// </summary>
		private int duration;
		private int funn;
		private int byou;
		/// <summary>
		/// Set to 1 in Start on the last stage of a continuous run; Kuria then skips copying the
		/// score into taitoru.timekei and plays the end sequence instead of loading a scene.
		/// </summary>
		public static float rasu;
		/// <summary>
		/// Set to 1 on death; not read in this class.
		/// </summary>
		public static int sioto;
		/// <summary>
		/// Set to 1 when the clear sequence starts in Kuria.
		/// </summary>
		public static int kuria;
       	 
		/// <summary>
		/// Set to 1 once the clear panel is shown; Update returns at once while it is 1.
		/// </summary>
		public static int kuria2; 
		public static int HiScore;
       	 
		public static int saisei;
       	 
       	 
		public Text hai;
		public Text Texthigth;

		
		// 初期化
		void Start ()
		{
				controller = GetComponent<CharacterController>();
				animator = GetComponent<Animator>();
				
				// Needs at least seven AudioSource components on this object, in a fixed order;
				// with fewer, the indexing below throws.
				AudioSource[] audios = GetComponents<AudioSource>();
				oto1 = audios[0];
				oto2 = audios[1];
				oto3 = audios[2];
				oto4 = audios[3];
				oto5 = audios[4];
				oto6 = audios[5];
				oto7 = audios[6];
				
				hasi = 0;
				muki = 1;
				si = 0;
				kuria = 0;
				kuria2 = 0;
				rasu = 0;
				
				// Branch order matters: in a continuous run (taitoru.toosi > 0) with
				// BGM.playsuteji 0, every scene reads the whole-run record ScoreA5. With
				// playsuteji 1 the Stage1-x checks come first, so only the UraStage scenes reach
				// the UraScoreA5 branch. An unmatched scene leaves duration at 0.
				if (taitoru.toosi > 0 && BGM.playsuteji == 0)
				{
				  duration = PlayerPrefs.GetInt("ScoreA5", 0);
					if (Application.loadedLevelName == "Stage1-4" )
					{
						rasu = 1;
					}
				}
				else if (Application.loadedLevelName == "Stage1-1" )
				{
					 duration = PlayerPrefs.GetInt("ScoreA1", 0);
				}
				else if (Application.loadedLevelName == "Stage1-2" )
				{
					duration = PlayerPrefs.GetInt("ScoreA2", 0);
				}
				else if (Application.loadedLevelName == "Stage1-3" )
				{
					duration = PlayerPrefs.GetInt("ScoreA3", 0);
				}
				else if (Application.loadedLevelName == "Stage1-4" )
				{
					duration = PlayerPrefs.GetInt("ScoreA4", 0);
				}
				
				else if (taitoru.toosi > 0 && BGM.playsuteji == 1)
				{
				  duration = PlayerPrefs.GetInt("UraScoreA5", 0);
					if (Application.loadedLevelName == "UraStage1-4" )
					{
						rasu = 1;
					}
				}
				else if (Application.loadedLevelName == "UraStage1-1" )
				{
					 duration = PlayerPrefs.GetInt("UraScoreA1", 0);
				}
				else if (Application.loadedLevelName == "UraStage1-2" )
				{
					duration = PlayerPrefs.GetInt("UraScoreA2", 0);
				}
				else if (Application.loadedLevelName == "UraStage1-3" )
				{
					duration = PlayerPrefs.GetInt("UraScoreA3", 0);
				}
				else if (Application.loadedLevelName == "UraStage1-4" )
				{
					duration = PlayerPrefs.GetInt("UraScoreA4", 0);
				}
				
				 // Kept for Kuria2, which compares it with the new time; 0 means no record, since
				 // a missing key reads as 0.
				 HiScore = duration;
				 
				 // Splits seconds into minutes and seconds, e.g. 125 gives funn 2 and byou 5;
				 // below 60, funn keeps its default 0.
				 if (duration >= 60)
				 {
					funn = duration / 60;
				 	byou = duration - (funn * 60);
				 }
				 else 
				 {
				 	byou =  duration;
				 }
				 
				 
				 // Each part is zero-padded to two digits, so 125 renders as "Hight Score 02:05".
				 string label = string.Empty;
				 
			     if (funn < 10)
				 {
					 label += "0";
				 }
				
				 label += funn + ":";
				 
				 if (byou < 10)
				 {
					 label += "0";
				 }
				label = "Hight Score "+ label + byou;
				hai.text = label;

		}

 
		// 各フレームで呼ばれる処理（通常update）
		void Update (){
			
			    // Once the clear panel is up, all input and movement stop for the rest of this
			    // scene.
			    if (kuria2 == 1)
				{
			        return;
				}
				
				// Disabling the component stops Update from handling more input, while the Invoke
				// still fires after the short delay that lets the sound play.
				if (Input.GetKeyDown("escape") || Input.GetButtonDown("Fire7"))
				{
					oto1.Play();
					enabled =false;
					Invoke("Restart", 0.4f);
				}
			    if (Input.GetKeyDown("backspace") || Input.GetButtonDown("Fire8"))
				{
					oto1.Play();
					enabled =false;
					Invoke("akirame", 0.4f);
				}
			    // Yiti follows the character upward and stays at the peak once it starts to
			    // descend, so Yiti above the current y means falling.
			    if (controller.isGrounded){
					// 着地してるときは高さを記憶
			        Yiti = transform.position.y;
			    }else if (transform.position.y > Yiti){
			        // 着地してない時は上昇中かを判定
			        Yiti = transform.position.y;
			    } else {
			        // Starting to fall ends the dust trail of a high jump.
			        dai = 0;
			    }
					// ジャンプアニメーション再生直前
				    if (Yiti > transform.position.y) {
				        animator.SetBool ("jump2", true); // ジャンプ中にする
				    } else {
				        animator.SetBool ("jump2", false); // ジャンプ中を解除する
				    }
					
					if (si == 1)
					{
						//死亡処理
					}
					else if (controller.isGrounded && muki < 2)
					{
						dai = 0;
						
						// The "kiisuta" setting swaps the jump and dash bindings: with 0 the
						// z/space group jumps and the x/shift group dashes, with 1 the reverse.
						if (PlayerPrefs.GetInt("kiisuta", 0) == 0 )
			            {
							 if (Input.GetKeyDown("z") || Input.GetKeyDown("space") || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Fire3") )
				     		{
								jyannpu();
							}
			            }
						else if (PlayerPrefs.GetInt("kiisuta", 0) == 1 )
			            {
							 if (Input.GetKeyDown("x") || Input.GetKeyDown("right shift") || Input.GetKeyDown("left shift") ||Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire4") )
				     		{
								jyannpu();
							}
			            }
					}
					
					if (si == 1)
					{
						//死亡処理
					}
					else if(hasi == 1)
					{
						//ダッシュのときは移動しない
					}
					// 左右キー
					else if(Input.GetKey ("left") && Input.GetKey ("right"))
					{
						// Holding both arrows cancels out to no movement.
						moveDirection.z = 0;
					}
					else if(Input.GetKey("left")  ||Input.GetAxis("axis3") < -0.3 || Input.GetKey ("a") )
					{
	               		muki = -1;
						// Multiplying by muki keeps z positive when input agrees with the facing,
						// because the character is turned toward its facing and moved along its
						// local axis; e.g. Horizontal -1, speedZ 8 and muki -1 give z 8, which
						// TransformDirection turns into motion toward world -x.
						moveDirection.z = Input.GetAxis("Horizontal") * speedZ * muki; 	// 原点方向
				     	
					}
					else if(Input.GetKey("right") || Input.GetAxis("axis3") > 0.3  || Input.GetKey ("d") )
					{
	               		muki = 1;
						moveDirection.z = Input.GetAxis("Horizontal") * speedZ * muki; 	// 原点方向
				     
					}
					
					else if(Input.GetKey("up") || Input.GetAxis("axis4") < -0.3  || Input.GetKey ("w") )
					{
						// Up and down change the pose only when grounded; pose 2 or 3 skips the
						// Move call below and disables jumps and dashes until left or right is
						// pressed.
						if (controller.isGrounded)
						{
							muki = 3;
						}
					}
					else if(Input.GetKey("down") || Input.GetAxis("axis4") > 0.3 || Input.GetKey ("s") )
					{
						if (controller.isGrounded)
						{
							muki = 2;
						}
					}
					else if (controller.isGrounded && hasi == 0)
					{
						   moveDirection.z = 0;
					}
	            	else if (hasi == 0)
					{
						moveDirection.z = 0;
					}

				// Dashing takes two frames: a press while hasi2 is 0 only records the request, and
				// the next frame without an active dash runs hasiru; a press during a dash
				// therefore stays queued until yame clears hasi.
				if(muki < 2  && hasi2 == 0 && si == 0)
				{
            		if (PlayerPrefs.GetInt("kiisuta", 0) == 1)
            		{
						if(Input.GetKeyDown("z") || Input.GetKeyDown("space")  || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Fire3") )
						{
							//ダッシュ
							hasi2 =1;
							
						}
            		}
					else if (PlayerPrefs.GetInt("kiisuta", 0) == 0)
            		{
						if( Input.GetKeyDown("x") || Input.GetKeyDown("right shift") || Input.GetKeyDown("left shift") ||Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire4"))
						{
							//ダッシュ
							hasi2 =1;
							
						}
            		}
				}
				else if(muki < 2 && hasi == 0 && si == 0)
				{
            		if (PlayerPrefs.GetInt("kiisuta", 0) == 1)
            		{
						if(Input.GetKeyDown("z") || Input.GetKeyDown("space")  || Input.GetButtonDown("Fire2") || Input.GetButtonDown("Fire3") || hasi2 == 1  )
						{
							//ダッシュ
							hasiru ();
							
						}
            		}
					else if (PlayerPrefs.GetInt("kiisuta", 0) == 0)
            		{
						if(Input.GetKeyDown("x") || Input.GetKeyDown("right shift") || Input.GetKeyDown("left shift") ||Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire4") || hasi2 == 1)
						{
							//ダッシュ
							hasiru ();
							
						}
            		}
				}
				
				if (si == 1)
				{
						//死亡処理
					
				}
				else if (muki == 2)
				{
					transform.rotation = Quaternion.Euler(0, 180, 0);
				}
				else if (muki == 3)
				{
					transform.rotation = Quaternion.Euler(0, 0, 0);
				}
				else if (muki == 1)
				{
					transform.rotation = Quaternion.Euler(0, 90, 0);
				}
				else
				{
					transform.rotation = Quaternion.Euler(0, -90, 0);
				}
					
					// Vertical speed accumulates gravity every frame and is replaced only by a
					// jump or the death launch.
					moveDirection.y -= gravity * Time.deltaTime;
					
					// 前後左右
					if (muki < 2)
					{
						// moveDirection is in local space, so this turns it into world space using
						// the rotation set just above.
						Vector3 v =  transform.TransformDirection(moveDirection);
						controller.Move(v * Time.deltaTime);
					}
					
					// 走るアニメーションと止まってるアニメーション
					if(moveDirection.z > 0)
					{
						animator.SetBool ("run", true); // 走る
					}
					else
						{animator.SetBool ("run", false); // 停止
					}
				
			        // A dash spawns an afterimage every frame while it lasts; the high-jump dust
			        // appears only when not dashing.
			        if(hasi == 1)
						{
			           		 // 残像エフェクトの発生
			       			 Instantiate(effectPrefab, transform.position, Quaternion.Euler(effectRotation));
						}
			        else if (dai == 1)
						{
			           			 // 土煙エフェクトの発生
			      			 Instantiate(effectPrefab2, transform.position, Quaternion.Euler(effectRotation));
						}
		}
		
		/// <summary>
		/// Starts a jump; within 0.3 s of a dash start (hasi3 at least 1) it uses a fixed upward
		/// speed of 18 instead of speedJump and turns on the dust trail through dai.
		/// </summary>
		void jyannpu()
		{
				oto4.Play();
				
				if (hasi3 >= 1)
				{
						// ジャンプさせる
						oto6.Play();
        				moveDirection.y = 18;
						dai = 1;
				}
				else
				{
						// ジャンプさせる
						moveDirection.y = speedJump;
				}
				// ジャンプアニメーション再生
				animator.SetTrigger ("jump");
		}
		
		/// <summary>
		/// Starts a 0.15 s dash at local speed 17 and clears the buffered request; yame ends the
		/// dash, and hasi3kesi undoes this call's hasi3 increment 0.3 s later, so overlapping
		/// dashes stack the count.
		/// </summary>
		void hasiru()
		{
			hasi2 =0;
			
			oto5.Play();
			// 残像エフェクトの発生
			Instantiate(effectPrefab, transform.position, Quaternion.Euler(effectRotation));
			moveDirection.z = 17f ;
			hasi = 1;
			hasi3 = hasi3 +1;
			Invoke ("yame", 0.15f);
			Invoke ("hasi3kesi", 0.3f);
		}
		
		void LastUpdate (){
		
		}
		
		/// <summary>
		/// Ends the dash; with z at 0 the character stands until steering input sets it again.
		/// </summary>
		void yame()
		{
			hasi = 0;
			moveDirection.z = 0;
		}
		
		void hasi3kesi()
		{
			hasi3 = hasi3 -1;
		}
		
		// コライダー衝突判定
		private void OnControllerColliderHit(ControllerColliderHit hit)
		{
	        // Death: stops the jump sound, plays the death animation and effect, launches the
	        // character upward at y speed 10 and reloads the stage 0.3 s later; checking si keeps
	        // it from running twice.
	        if (hit.gameObject.tag == "aka" && si == 0 )
	        {
				oto4.Stop();
			
				oto1.Play();
				
				animator.SetTrigger ("sibou");
			
            	// 土煙エフェクトの発生
            	Instantiate(effectPrefab3, transform.position, Quaternion.Euler(effectRotation));
			
				si = 1;
				moveDirection.y = 10;
				sioto = 1;
				
				 Invoke ("Restart", 0.3f);
			
	        }
		}
		
		/// <summary>
		/// Stores the current jikann.Score in taitoru.timekei, then reloads the stage; every branch
		/// loads the scene that is already active.
		/// </summary>
		void Restart()
		{
			taitoru.timekei = jikann.Score;
			
			if (Application.loadedLevelName == "Stage1-1" )
			{
				SceneManager.LoadScene("Stage1-1");
			}
			else if (Application.loadedLevelName == "Stage1-2" )
			{
				SceneManager.LoadScene("Stage1-2");
			}
			else if (Application.loadedLevelName == "Stage1-3" )
			{
				SceneManager.LoadScene("Stage1-3");
			}
			else if (Application.loadedLevelName == "Stage1-4" )
			{
				SceneManager.LoadScene("Stage1-4");
			}
			else 
			{
				SceneManager.LoadScene(Application.loadedLevelName);
			}
		}
		
		/// <summary>
		/// Giving up: flags saisei, clears both static clear flags, then hands over to
		/// BGM.sutesere.
		/// </summary>
		void akirame()
		{
				saisei = 1;
				kuria = 0;
				kuria2 = 0;
				
				
				BGM.sutesere ();
		}
		
		
		private void OnTriggerEnter(Collider other)
		{
	        // Goal: a fixed local speed of 15 with hasi set carries the character on past input
	        // handling, with afterimages, and Kuria runs 0.2 s later; the goal sound plays only in
	        // a continuous run that is not on its last stage.
	        if (other.gameObject.tag == "goru" )
	        {
				if (taitoru.toosi > 0 && rasu == 0)
				{
					 oto7.Play();
				}
				
				moveDirection.z = 15f;
				
				hasi = 1;
				Invoke ("Kuria", 0.2f);
			
	        }
	        else if (other.gameObject.tag == "aka" && si == 0 )
	        {
				// Same death handling as OnControllerColliderHit, but with a 0.5 s delay before
				// the reload.
				oto4.Stop();
			
				oto1.Play();
				
				animator.SetTrigger ("sibou");
			
            	// 土煙エフェクトの発生
            	Instantiate(effectPrefab3, transform.position, Quaternion.Euler(effectRotation));
			
				si = 1;
				moveDirection.y = 10;
				sioto = 1;
				
				 Invoke ("Restart", 0.5f);
			
	        }
		}
		
		/// <summary>
		/// Freezes the character: pose 2 turns it around and skips Move, and si blocks input. In a
		/// continuous run it copies the time into taitoru.timekei except on the last stage, then
		/// loads the next stage; leaving stage 3 also sets saisei.
		/// </summary>
		void Kuria ()
		{
			oto3.Play();
			
			muki = 2;
			si = 1;
			hasi = 0;
			
			if (taitoru.toosi > 0)
			{
				if (rasu == 1)
				{
					
				}
				else 
				{
					taitoru.timekei = jikann.Score;
				}
				
				// Stage1-4 and UraStage1-4 have no branch here, so the last stage of a run stays
				// loaded and goes on to the end sequence.
				if (Application.loadedLevelName == "Stage1-1" )
				{
					SceneManager.LoadScene("Stage1-2");
				}
				else if (Application.loadedLevelName == "Stage1-2" )
				{
					SceneManager.LoadScene("Stage1-3");
				}
				else if (Application.loadedLevelName == "Stage1-3" )
				{
					saisei = 1;
					SceneManager.LoadScene("Stage1-4");
				}
				else if (Application.loadedLevelName == "UraStage1-1" )
				{
					SceneManager.LoadScene("UraStage1-2");
				}
				else if (Application.loadedLevelName == "UraStage1-2" )
				{
					SceneManager.LoadScene("UraStage1-3");
				}
				else if (Application.loadedLevelName == "UraStage1-3" )
				{
					saisei = 1;
					SceneManager.LoadScene("UraStage1-4");
				}
			}
			
			kuria = 1;
			
			// The end animation plays for single-stage play or for the last stage of a run.
			if (taitoru.toosi < 1 || rasu == 1)
			{
			transform.rotation = Quaternion.Euler(0, 180, 0);
				// エンドアニメーション再生
				animator.SetTrigger ("kuria");
			}
			
			Invoke ("Kuria2", 1.3f);
			
		}
		
		/// <summary>
		/// Shows the clear panel; on the last stage of a continuous run it swaps the guides, and
		/// the first time Stage1-4 is cleared it reveals deru and records ura1deru so that happens
		/// only once.
		/// </summary>
		void Kuria2 ()
		{
			kuriaPanel.SetActive(true);
			
			if (taitoru.toosi > 0 && rasu == 1 )
			{
                	gaido.SetActive(false); 
				
                	gaido2.SetActive(true);
			
				
					if (Application.loadedLevelName == "Stage1-4" && PlayerPrefs.GetInt("ura1deru", 0) == 0)
            		{
                		deru.SetActive(true);
			
				
						PlayerPrefs.SetInt("ura1deru", 1);
    	        	}
			}
			
			
			// Lower times win: a score of 80 beats a stored 95, and a stored 0 counts as no
			// record. In a continuous run the last stage writes ScoreA5 or UraScoreA5.
			if (HiScore > jikann.Score || HiScore == 0)
			{
				 Texthigth.text = "Higeh Score!";
				
			
				if (taitoru.toosi > 0 && Application.loadedLevelName == "Stage1-4" )
				{
					PlayerPrefs.SetInt("ScoreA5", jikann.Score);
				}
				else if (Application.loadedLevelName == "Stage1-1" )
				{
					PlayerPrefs.SetInt("ScoreA1", jikann.Score);
				}
				else if (Application.loadedLevelName == "Stage1-2" )
				{
					PlayerPrefs.SetInt("ScoreA2", jikann.Score);
				}
				else if (Application.loadedLevelName == "Stage1-3" )
				{
					PlayerPrefs.SetInt("ScoreA3", jikann.Score);
				}
				else if (Application.loadedLevelName == "Stage1-4" )
				{
					PlayerPrefs.SetInt("ScoreA4", jikann.Score);
				}
				
				else if (taitoru.toosi > 0 && Application.loadedLevelName == "UraStage1-4" )
				{
					PlayerPrefs.SetInt("UraScoreA5", jikann.Score);
				}
				else if (Application.loadedLevelName == "UraStage1-1" )
				{
					PlayerPrefs.SetInt("UraScoreA1", jikann.Score);
				}
				else if (Application.loadedLevelName == "UraStage1-2" )
				{
					PlayerPrefs.SetInt("UraScoreA2", jikann.Score);
				}
				else if (Application.loadedLevelName == "UraStage1-3" )
				{
					PlayerPrefs.SetInt("UraScoreA3", jikann.Score);
				}
				else if (Application.loadedLevelName == "UraStage1-4" )
				{
					PlayerPrefs.SetInt("UraScoreA4", jikann.Score);
				}
				
			}
			else 
			{
				Texthigth.text = string.Empty;
			}
			
			// Freezes Update for the rest of this scene.
			kuria2 = 1;
		}
		
}
