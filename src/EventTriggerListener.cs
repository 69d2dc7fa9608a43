/*
 * Turns EventSystem pointer and selection callbacks into per-object delegates, adding a click
 * sound, double-click and repeating long-press detection. Handlers are assigned after Get finds or
 * adds the component. OnPointerDown arms both timers, OnPointerUp stops the long press, and Update
 * advances them each frame by Time.deltaTime.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventTriggerListener : MonoBehaviour,IPointerClickHandler,IPointerDownHandler,IPointerEnterHandler,IPointerExitHandler,IPointerUpHandler,ISelectHandler,IUpdateSelectedHandler {

	private float m_DoubleClickJudge = 0.4f;
	private float m_LongPressJudge = 1f;
	private float m_LongPressInterval = 0.2f;
	
	public delegate void VoidDelegate (GameObject go);
	public VoidDelegate onClick;
	public VoidDelegate onDown;
	public VoidDelegate onEnter;
	public VoidDelegate onExit;
	public VoidDelegate onUp;
	public VoidDelegate onSelect;
	public VoidDelegate onUpdateSelect;
	public VoidDelegate onLongPressed;
	public VoidDelegate onDoubleClick;

	private bool m_LastClick;
	private float m_ClickEllapsed;

	private float m_PressEllapsed;
	private bool  m_IsPressed;
	private bool  m_IsLongPressed;

	/// <summary>
	/// Returns the listener already on the object or adds one, so repeated calls share one
	/// component and its delegates.
	/// </summary>
	static public EventTriggerListener Get (GameObject go) {
		EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
		if (listener == null) listener = go.AddComponent<EventTriggerListener>();
		return listener;
	}

	//配置长按键触发的相关参数：
	//<param name="judge">长按判定时间：按键按下后，超过该时间后触发长按</param>
	//<param name="interval">长按间隔时间：进入长按状态后，触发长按的间隔时间</param>
	public void SetLongPressData (float judge,float interval) {
		m_LongPressJudge = judge;
		m_LongPressInterval = interval;
	}

	public void OnPointerClick(PointerEventData eventData) {

		if (onClick != null){
			// The sound plays only when a click handler is set, and relies on
			// AudioManager.Instance being available.
			AudioManager.Instance.PlayEffectAudio("click", 0.2f);
			onClick(gameObject);
		}
	}

	public void OnPointerDown (PointerEventData eventData){
		if(onDown != null)
			onDown(gameObject);

		// A second press within the window fires the double click here, before m_LastClick is
		// toggled back to false.
		if (m_LastClick && onDoubleClick != null)
			onDoubleClick(gameObject);

		// A double click uses up both presses; a first press starts a new wait.
		m_LastClick = !m_LastClick;
		m_ClickEllapsed = 0;

		m_IsPressed = true;
		m_IsLongPressed = false;
		m_PressEllapsed = 0;
	}

	public void OnPointerUp (PointerEventData eventData){
		if(onUp != null)
			onUp(gameObject);

		m_IsPressed = false;
		m_IsLongPressed = false;
		m_PressEllapsed = 0;
	}

	public void OnPointerEnter (PointerEventData eventData){
		if(onEnter != null)
			onEnter(gameObject);
	}

	public void OnPointerExit (PointerEventData eventData){
		if(onExit != null)
			onExit(gameObject);
	}

	public void OnSelect (BaseEventData eventData){
		if(onSelect != null)
			onSelect(gameObject);
	}

	public void OnUpdateSelected (BaseEventData eventData){
		if(onUpdateSelect != null)
			onUpdateSelect(gameObject);
	}

	void Update () {

		//如果按下触发监听
		if (m_IsPressed && !m_IsLongPressed){
			m_PressEllapsed += Time.deltaTime;

			// With judge 1 and interval 0.2, holding fires onLongPressed at about 1.0s, then about
			// every 0.2s (1.2, 1.4, ...) until release.
			if (m_PressEllapsed >= m_LongPressJudge){
				m_IsLongPressed = true;
				m_PressEllapsed = 0;

				if (onLongPressed != null)
					onLongPressed(gameObject);
			}
		}

		//如果按下触发重复计数
		if (m_IsLongPressed){
			// On the frame the long press begins this block also runs, so the interval count
			// starts with that frame's deltaTime.
			m_PressEllapsed += Time.deltaTime;
			if (m_PressEllapsed >= m_LongPressInterval){
				if (onLongPressed != null)
					onLongPressed(gameObject);
				m_PressEllapsed = 0;
			}
		}

		//Click计数
		if (m_LastClick){
			m_ClickEllapsed += Time.deltaTime;
			// After 0.4s without a second press the pending first press is dropped, so the next
			// press starts over.
			if (m_ClickEllapsed > m_DoubleClickJudge){
				m_LastClick = false;
				m_ClickEllapsed = 0;
			}
		}
	}
}
