/*
 * Waits delayTime seconds after the component starts, then activates obj.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 限时激活，代替Invoke
/// </summary>
public class DelayActive : MonoBehaviour {
	public GameObject obj;
	public float delayTime = 3f;

	IEnumerator Start () {
		yield return new WaitForSeconds (delayTime);
		obj.SetActive (true);
	}
}
