// A small working replacement for the members of the NGUI widget library that the scripts call.
using System.Linq;
using UnityEngine;

public class UILabel : Component {
	public string text = "";
	public float alpha = 1;
	public Color color = new Color(1, 1, 1, 1);
}

public class UISlider : Component {
	public float sliderValue;
}

public class UICheckbox : Component {
	public bool isChecked;
}

// Lays its children out in one row, in ordinal order of their names.
public class UITable : Component {
	public void Reposition() {
		int i = 0;
		foreach (GameObject go in Engine.scene.Where(g => g.transform.parent == transform).OrderBy(g => g.name, System.StringComparer.Ordinal))
			go.transform.position = transform.position + new Vector3(100 * i++, 0, 0);
	}
}

public static class NGUITools {
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}

// Plays from its beginning to its end over duration seconds, then stops.
public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	float played = -1;

	public void Reset() { Play(true); }

	public void Play(bool forward) {
		played = 0;
		Sample(0);
	}

	void Update() {
		if (played < 0) return;
		played += Time.deltaTime;
		float t = System.Math.Min(played / duration, 1);
		Sample(t);
		if (t == 1) played = -1;
	}

	protected abstract void Sample(float t);
}

public class TweenAlpha : UITweener {
	public float from, to = 1;
	protected override void Sample(float t) { GetComponent<UILabel>().alpha = from * (1 - t) + to * t; }
}

public class TweenScale : UITweener {
	public Vector3 from, to = new Vector3(1, 1, 1);
	protected override void Sample(float t) { transform.localScale = from * (1 - t) + to * t; }
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample(float t) { transform.position = from * (1 - t) + to * t; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.duration = duration;
		tween.from = go.transform.position;
		tween.to = pos;
		tween.Play(true);
		return tween;
	}
}

// Takes its label's text in its first frame and types it out again, charsPerSecond at a time.
public class TypewriterEffect : MonoBehaviour {
	public float charsPerSecond = 20;
	string full;
	float typed;

	void Update() {
		UILabel label = GetComponent<UILabel>();
		if (full == null) full = label.text;
		typed += Time.deltaTime;
		int n = System.Math.Min(full.Length, (int)(typed * charsPerSecond));
		label.text = full.Substring(0, n);
		if (n == full.Length) enabled = false;
	}
}
