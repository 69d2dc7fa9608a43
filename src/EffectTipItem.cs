/*
 * Fades a tip's two images together along an alpha curve. When the curve's last key time is
 * reached, the tip asks its owning EffectTip to untrack and destroy it. Fading runs only after
 * Init has supplied the icon and owner.
 */
using UnityEngine;
using UnityEngine.UI;

public class EffectTipItem : MonoBehaviour 
{
    public Image mImage1;
    public Image mImage2;
    /// <summary>
    /// With these default keys the tip stays opaque until 0.5 seconds and fades to 0 by 2 seconds,
    /// its full lifetime.
    /// </summary>
    public AnimationCurve mAlphaCurve = new AnimationCurve(new Keyframe(0.5f, 1), new Keyframe(2f, 0));

    private EffectTip mBelongTo;
    private CanvasRenderer mCanvasRender1;
    private CanvasRenderer mCanvasRender2;
    private float mEllapsed;
    private float mTotalTime;
    private bool mStart = false;

    void Awake()
    {
        mCanvasRender1 = mImage1.GetComponent<CanvasRenderer>();
        mCanvasRender2 = mImage2.GetComponent<CanvasRenderer>();
    }

    public void Init(Sprite icon, EffectTip belong)
    {
        mEllapsed = 0f;
        mImage2.sprite = icon;
        mImage2.SetNativeSize();
        mBelongTo = belong;
        Keyframe[] keys = mAlphaCurve.keys;
        // Lifetime is the last key's time, so the curve needs at least one key.
        mTotalTime = keys[keys.Length - 1].time;
        mStart = true;
    }

    public void MoveUp(float hVal)
    {
        RectTransform rt = GetComponent<RectTransform>();
        rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + hVal);
    }

    void Update () 
    {
        if (!mStart || mBelongTo == null)
            return;

        mEllapsed += Time.deltaTime;
        // Clamping to the end time lets the Approximately check below succeed on the frame that
        // overshoots.
        if (mEllapsed >= mTotalTime)
        {
            mEllapsed = mTotalTime;
        }
        float value = mAlphaCurve.Evaluate(mEllapsed);
        mCanvasRender1.SetAlpha(value);
        mCanvasRender2.SetAlpha(value);
        if (Mathf.Approximately(mEllapsed, mTotalTime))
        {
            mStart = false;
            mBelongTo.RemoveItem(this);
        }
	}
}
