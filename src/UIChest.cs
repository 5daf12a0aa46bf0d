/*
 * ChestShake swings a transform's z rotation in a sine whose frequency falls from 90 to 45 over a
 * fixed duration, then restores the original angle. UIChest is a pooled chest sprite: SetFace
 * places it and sets its closed frame, Update restarts the shake every few seconds until it is
 * opened, and a click swaps to the open frame and raises opening with the chest's seq.
 */
using UnityEngine;
using System;

/// <summary>
/// effect shake
/// </summary>
public class ChestShake {
	Transform trans;

	float Magnitude;
	float duration;
	float w ;
	float t;
	const float initW = 90;

	/// <summary>
	/// amplitude is in degrees of z rotation.
	/// </summary>
	public ChestShake (Transform chest, float duration,float amplitude) {
		this.trans = chest;
		euler = trans.eulerAngles;
		defZ = euler.z;
		this.duration = duration;
		Magnitude = amplitude;
		w = initW;
	}

	public void Update () {
		if (enabled) {
			t += Time.deltaTime;
			// With duration 2, at t=1 the frequency is 67.5, so the angle is sin(67.5) radians
			// times the amplitude.
			w = Mathf.Lerp (initW, initW / 2, t / duration);
			float angleZ = Mathf.Sin (w *  t) * Magnitude;
			if (t >= duration) {
				Stop ();
				return;
			}
			euler.z = angleZ;
			trans.eulerAngles = euler;
		}
	}

public bool enabled;
	Vector3 euler;

	float defZ;
	public void Stop () {
		// Resetting t lets the next enable start a fresh shake from zero.
		t = 0;
		enabled = false;
		euler.z = defZ;
		trans.eulerAngles = euler;
	}
}

[RequireComponent(typeof(UISprite))]
public class UIChest:MonoBehaviour
{
    const float shakeTime = 2.0f;
    const float delay = 2;
    const float shakeAngle = 3;
	private const string openSuffix = "_open";
	
	public UISprite sprite;
	
	public int seq{get;private set;}
	
	string openFrame;
	
	public event Action <int>  opening;
	public UIChestBonus bonus;
	
	ChestShake shake;

	public Vector3 pos{get{return transform.position;}}

	float next;
	bool isOpened;
	
	public void SetFace (int seq, string closeFrame, Vector3 localPos, Transform parent) {
		this.seq = seq;
		sprite.spriteName = closeFrame;
		sprite.MakePixelPerfect();
		openFrame = closeFrame + openSuffix;

		if (shake == null) {
			shake = new ChestShake (sprite.transform, shakeTime, shakeAngle);
		}
		UIGlobal.AddChild (transform, parent);
        transform.localPosition = localPos;
		isOpened = false;
	}



	public void Opened () {
        sprite.spriteName = openFrame;	
		sprite.MakePixelPerfect();
		shake.Stop ();
		isOpened = true;
		AudioManager.Instance.PlayAudio (221);
	}

	public void OnClick () {
        if (sprite.spriteName != openFrame) {
            Opened();
			if (opening != null) {
				opening (seq);
			}
		}
	}

	public void Hide () {
		gameObject.SetActive (false);
		bonus.SetVisible (false);
	}
    
	public void Show () {
		gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		shake.Update ();
		if (!isOpened && Time.time > next) {
			// With delay 2 and shakeTime 2, a 2 second shake starts every 4 seconds, leaving 2
			// seconds still.
			next = Time.time + delay+shakeTime;
			shake.enabled = true;
		}
	}
}
