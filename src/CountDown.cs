/*
 * Formats a time in seconds as colored mm:ss rich text. The limit starts at 90, is replaced in
 * Start by the scene's star2 when a battle mode exists, and is set by Init, though an Init made
 * before Start is overwritten then.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountDown : MonoBehaviour {
	public Text mTime;
	#region Fiels
	private int MaxTime = 90;
	#endregion
	#region Methods
	// Use this for initialization
	void Start () {
		mTime.text = "00:00";
		BattleMode battleMode = ToolUtility.GetBattleMode ();
		if(battleMode != null)
		{
			DataFuben dataFuben = DataCache.GetFubenById(battleMode.mSceneId);
			MaxTime = dataFuben.star2;
		}
	}

	public void Init(int fitTime)
	{
		MaxTime = fitTime;
	}

	public void Display(float time)
	{
		string color = string.Empty;
		// Green while more than 10 s under the limit, orange from 10 s under up to the limit, red
		// past it, e.g. limit 90: 75 green, 85 orange, 91 red.
		if (time - MaxTime < -10f) {
			color = "01ff25ff";
		} else if (time- MaxTime >= -10f && time <= MaxTime) {
			color = "ffa200ff";
		} else {
			color = "fe0000ff";
		}

		int minute = (int)time / 60;
		// Remainder after whole minutes, e.g. 125.7 truncates to 125, giving minute 2, second 5,
		// shown as 02:05.
		int second = (int)time - (int)time / 60 * 60;
		string mMinute;
		string mSecond;
		if (second < 10)                     
		{                                    
			mSecond = string.Format("0{0}",second);
		}                                    
		else {                               
			mSecond = string.Format("{0}",second);
		}
		if (minute < 10)
		{
			mMinute = string.Format("0{0}",minute);
		} else {
			mMinute = string.Format("{0}",minute);
		}
		string mTimes = mMinute + ":" + mSecond;
		mTimes = "<color=#"+ color + ">" + mTimes + "</color>";
		mTime.text = mTimes;
	}
	#endregion
}
