/*
 * Runs the stage clock: Start stamps local time in milliseconds since midnight, and Update turns
 * elapsed seconds into a "Time mm:ss" label, also published as kiroku and Score. When
 * taitoru.toosi is 1 it counts down from 59 instead, and at -1 jikanngire shows the time-over
 * panel and sets yunikonn.kuria, freezing the clock.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class jikann : MonoBehaviour {
	public Text TaimeLabel;
	public Text TaimeLabel2;
	public Text TaimeLabel3;
	int starttime;
	int now;
	int duration;
	int funn;
	int byou;
	static public int timeover;
	static public String kiroku;
	static public int Score;
	public GameObject gameoba;
	// Use this for initialization
	void Start () {
		DateTime localDate = DateTime.Now;
		// E.g. 01:02:03.004 gives 3,723,004.
		starttime = localDate.Hour*60*60*1000 + localDate.Minute*60 *1000+localDate.Second*1000 + localDate.Millisecond;
		funn = 0; byou = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// While yunikonn.kuria is 1, now keeps its last value, so the shown time stops.
		if (yunikonn.kuria == 1) {
		}else{
		DateTime localDate = DateTime.Now;
		now = localDate.Hour * 60 * 60 * 1000 + localDate.Minute * 60 * 1000 + localDate.Second * 1000 + localDate.Millisecond;
		// A run that goes past midnight counts on from the day before.
		if (now < starttime) {
			now += 24 * 60 * 60 * 1000;
		}
		}
		if (taitoru.toosi < 1) {
			duration = (now - starttime) / 1000;
		} else {
			// At taitoru.toosi 1 or more, taitoru.timekei seconds are added on.
			duration = (now - starttime) / 1000 + taitoru.timekei;
		}
		Score=duration;
		// 秒→分秒と分はと秒に分ける.
		if (taitoru.toosi == 1) {
			if (yunikonn.kuria == 0) {
				// E.g. 10 s elapsed shows 49; at 60 s duration is -1 and time runs out.
				duration = 59 - duration;
			}
			if (duration <= -1) {
				jikanngire();
			}
		}
		if(duration >= 60){
			funn = duration / 60;
			byou = duration - (funn*60);
		} else {
			byou = duration;
		}
		String label = String.Empty;
		if (funn < 10) {
			label += "0";
		}
		label += funn+":";
		if (byou < 10) {
			label += "0";
		}
		label += byou;
		kiroku = label;
		label = "Time " + label;
		if (yunikonn.kuria == 0) {
			TaimeLabel.text = label;
		}
		TaimeLabel2.text = label;
	}
	
	void OnGUI(){
		GUI.color = Color.black;
		String label = "Time";
		label += " " + duration/1000;
	}
	/// <summary>
	/// Once kuria is 1 the countdown step is skipped, so later frames show the frozen elapsed time.
	/// </summary>
	void jikanngire(){
		gameoba.SetActive(true);
		TaimeLabel3.text =Application.loadedLevelName+"まで到達！";
		yunikonn.kuria=1;
		yunikonn.kuria2=1;
		yunikonn.rasu = 1.0f;
		timeover = 1;
	}
}
