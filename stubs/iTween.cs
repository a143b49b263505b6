// Stand-in for the iTween tween library: linear moves of position, scale and alpha over "time" seconds after "delay".
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The tween stays on its object once done, while iTween removes itself when it completes.
/// </summary>
public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	Vector3 from;
	float fromAlpha, age, k;

	public static Hashtable Hash(params object[] keysAndValues)
	{
		var hash = new Hashtable();
		for (int i = 0; i < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, "move", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "scale", args);
	public static void FadeTo(GameObject target, Hashtable args) => Add(target, "fade", args);

	static void Add(GameObject target, string kind, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	// A key not given keeps its value.
	float Get(string key, float keep) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : keep;
	float Lerp(string key, float start) => start + (Get(key, start) - start) * k;

	void Start()
	{
		from = kind == "scale" ? transform.localScale : transform.position;
		if (kind == "fade") fromAlpha = gameObject.guiTexture.color.a;
	}

	void Update()
	{
		age += Time.deltaTime;
		k = Math.Clamp((age - Get("delay", 0)) / Get("time", 1), 0, 1);
		var to = new Vector3(Lerp("x", from.x), Lerp("y", from.y), Lerp("z", from.z));
		if (kind == "move") transform.position = to;
		if (kind == "scale") transform.localScale = to;
		if (kind == "fade") gameObject.guiTexture.color.a = Lerp("alpha", fromAlpha);
	}
}
