// A small replacement for the iTween members that ShakeScript calls.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 home, amount;
	float left;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// Moves target by up to args "amount" on each axis every frame for args "time" seconds, then puts it back.
	public static void ShakePosition(GameObject target, Hashtable args) {
		iTween shake = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		shake.home = target.transform.position;
		shake.amount = (Vector3)args["amount"];
		shake.left = (float)args["time"];
		shake.enabled = true;
	}

	void Update() {
		left -= Time.deltaTime;
		if (left > 0) {
			transform.position = home + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
			return;
		}
		transform.position = home;
		enabled = false;
	}
}
