using UnityEngine;
public class AniTest : MonoBehaviour {
	/// <summary>
	/// Public so Unity serializes it and the Inspector can assign it.
	/// </summary>
	public Animation ani;

	// Start is called before the first frame update
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
}
