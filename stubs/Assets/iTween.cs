// Stand-in for the iTween asset: ValueTo tweens a number from "from" to "to" over "time" seconds
// of scaled time (every ease runs linear), sending "onupdate" the value each frame and
// "oncomplete" at the end; Stop ends the tweens running on an object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCubic }

	float from, to, duration, elapsed;
	string onupdate, oncomplete;
	bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	void Update()
	{
		if (stopped)
			return;
		elapsed += Time.deltaTime;
		float k = duration <= 0 ? 1 : Mathf.Min(1, elapsed / duration);
		if (onupdate != null)
			SendMessage(onupdate, from + (to - from) * k);
		if (k < 1)
			return;
		stopped = true;
		if (oncomplete != null)
			SendMessage(oncomplete);
		Destroy(this);
	}
}
