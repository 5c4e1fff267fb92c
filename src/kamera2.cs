/*
 * Keeps the offset from target taken at Start and each LateUpdate moves Time.deltaTime times
 * followSpeed of the way back to it, e.g. followSpeed 5 at 60 fps covers about 8% per frame.
 */
using UnityEngine;

public class kamera2 : MonoBehaviour {
	
	Vector3 diff;//2点間の距離を保持しておく用の変数
	
	public GameObject target;
	private float kame;
	public float followSpeed;  //移動速度。インスペクタから調整可能。
	// Use this for initialization
	void Start () {
		//カメラとキューブの距離を算出し、diffという変数に格納
		diff = target.transform.position - transform.position;
	}
	
	/// <summary>
	/// Runs after every Update, so it chases target's position for this frame.
	/// </summary>
	void LateUpdate() {
		//移動。二つのポジションの間のポジションを計算するLerp関数を使用。
		transform.position = Vector3.Lerp(transform.position, (target.transform.position - diff), Time.deltaTime * followSpeed);
	}
	void Update () {
		if(Input.GetKeyDown("a")){
			kame=kame+1.0f;
		}else if(Input.GetKeyDown("s")){
			kame=kame-1.0f;
		}
	}

}
