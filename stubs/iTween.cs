// Stand-in for the iTween tweening library: ScaleTo tweens localScale x and y to the target over
// "time" after "delay" with easeOutSine, on scaled time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine }

	Vector3 from, to;
	float delay, duration, elapsed;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		var running = target.GetComponent<iTween>();
		if (running) Destroy(running);
		var tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), tween.from.z);
		tween.duration = Convert.ToSingle(args["time"]);
		tween.delay = Convert.ToSingle(args["delay"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = Math.Clamp((elapsed - delay) / duration, 0f, 1f);
		if (elapsed < delay) return;
		float eased = (float)Math.Sin(t * Math.PI / 2);
		transform.localScale = from + (to - from) * eased;
		if (t >= 1f) Destroy(this);
	}
}
