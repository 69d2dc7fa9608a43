/*
 * Shows a number on a UI Text and fades the object's CanvasGroup in or out, either at once or by
 * easing its alpha every frame in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Combe : MonoBehaviour {

	public Text mCount;

	private Animation mAni;
	private CanvasGroup mCanvasGroup;

	private float alphaCur;
	private float alphaTarget;

	private void Awake(){
		mCanvasGroup = GetComponent<CanvasGroup> ();
		mAni = GetComponent<Animation> ();
	}

	public void Display(int number){
		mCount.text = number.ToString ();
	}

	public void FadeIn(bool immediately){
		alphaTarget = 1;
		if (immediately) {
			alphaCur = alphaTarget;
			mCanvasGroup.alpha = alphaCur;
			// The Animation component is optional, and it plays only on an immediate fade-in.
			if (mAni != null) {
				mAni.Play ();
			}
		}
	}

	public void FadeOut(bool immediately){
		alphaTarget = 0;
		if (immediately) {
			alphaCur = alphaTarget;
			mCanvasGroup.alpha = alphaCur;
		}
	}

	void Update(){
		if (alphaTarget != alphaCur) {
			// Each frame moves a fifth of the remaining gap, e.g. 0 toward 1 gives 0.2, 0.36,
			// 0.488, so the fade speed depends on frame rate.
			alphaCur = Mathf.Lerp (alphaCur, alphaTarget, 0.2f);
			mCanvasGroup.alpha = alphaCur;
		}
	}
}
