/*
 * Queues show and hide requests for UI windows and runs them one at a time from Update, so a
 * window's opening or closing animation finishes before the next request starts. ShowUI and HideUI
 * only enqueue UIEvent objects. Update peeks at the head event: it sends a Ready event to
 * ProcessShowUI or ProcessHideUI, waits while the event is in Process, and dequeues it at End.
 * UIAnimComplete marks the head End and drops closed windows from UiOpenList. Window roots are
 * found by name after each scene load, and a new Normal window replaces the one already open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour {
    /// <summary>
    /// Set in OnEnable and cleared in OnDisable, so Instance is null whenever the component is
    /// disabled.
    /// </summary>
    static private UIManager instance;

    /// <summary>
    /// Pending show/hide requests in FIFO order; only the head is worked on, and it stays queued
    /// until its state reaches End.
    /// </summary>
    private Queue<UIEvent> uiEvents = new Queue<UIEvent>();
    /// <summary>
    /// Windows created by ProcessShowUI; entries whose GameObject has gone inactive are pruned at
    /// the start of ShowUI and HideUI.
    /// </summary>
    private List<UIBase> UiOpenList = new List<UIBase>();

    public GameObject UIRoot { get; private set; }

    private GameObject FixedUIWindowRoot;
    private GameObject NormalUIWindowRoot;
    private GameObject PopupUIWindowRoot;

    static public UIManager Instance {
        get {
            return instance;
        }
    }

    private void OnEnable() {
        instance = this;
    }

    private void OnDisable() {
        instance = null;
    }

    public void OnLevelWasLoaded(int level) {
        InitUiManager();
    }

    private void InitUiManager() {
        UIRoot = GameObject.Find(Global.UIRoot);
        // Without a UIRoot the method returns early, leaving the previous roots and the queue
        // untouched.
        if (UIRoot == null) {
            return;
        }

        FixedUIWindowRoot = GameObject.Find(Global.UIFixedRoot);
        NormalUIWindowRoot = GameObject.Find(Global.UINormalRoot);
        PopupUIWindowRoot = GameObject.Find(Global.UIPopupRoot);
        // Pending events are dropped so that requests made before the scene load are not run
        // against the new roots.
        uiEvents.Clear();
    }

    private UIBase GetSameTypeUi(WindowType type) {
        // Returns the first open window of that type, or null when none matches.
        return UiOpenList.Find((UIBase s) => {
            return s.m_UiType == type;
        });
    }

    private bool CheckUiExist(WindowID id) {
        UIBase ui = UiOpenList.Find((UIBase s) => {
            return s.m_UiId == id;
        });
        return ui != null;
    }

    private UIBase GetUiById(WindowID id) {
        return UiOpenList.Find((UIBase s) => {
            return s.m_UiId == id;
        });
    }

    public void ShowUI(WindowID uiId, object data = null, UICallback callback = null) {
        // Pruning inactive windows first keeps the checks below from matching windows that are no
        // longer shown.
        UiOpenList.RemoveAll((UIBase s) => {
            return !s.gameObject.activeSelf;
        });
        DataUi ui_data = DataCache.GetUiDataById((int)uiId);
        if(ui_data == null) {
            return;
        }

        // Only one Normal window is kept open: if one is found, a Hide for it is queued ahead of
        // this Show. Example: with Normal A open, ShowUI(B) queues Hide A and then Show B. This
        // path returns before the duplicate check.
        if(ui_data.type == (int)WindowType.Normal) {
            UIBase sameUi = GetSameTypeUi((WindowType)ui_data.type);
            if(sameUi != null) {
                uiEvents.Enqueue(new UIEvent() {
                    m_EventType = UIEventType.Hide,
                    m_Id = sameUi.m_UiId,
                });
                uiEvents.Enqueue(new UIEvent() {
                    m_Id = uiId,
                    m_Data = data,
                    m_Callback = callback,
                });
                return;
            }
        }

        // Only the open list is checked here, not events still waiting in the queue.
        if (CheckUiExist(uiId)) {
            return;
        }

        uiEvents.Enqueue(new UIEvent() {
            m_Id = uiId,
            m_Data = data,
            m_Callback = callback,
        });
    }

    public void HideUI(WindowID uiId) {
        UiOpenList.RemoveAll((UIBase s) => {
            return !s.gameObject.activeSelf;
        });
        UIBase ui = GetUiById(uiId);
        if(ui == null) {
            Debug.LogError(string.Format("UI (id = {0}) 不存在", uiId));
            return;
        }

        uiEvents.Enqueue(new UIEvent() { m_EventType = UIEventType.Hide, m_Id = uiId });
    }

    /// <summary>
    /// Destroys every tracked window at once and empties the queue, without running end animations
    /// or UIAnimComplete.
    /// </summary>
    public void CloseAllUI() {
        foreach (UIBase ui in UiOpenList) {
            GameObject.Destroy(ui.gameObject);
        }

        UiOpenList.Clear();
        uiEvents.Clear();
    }

    private void Update() {
        // Handles at most one event per frame. A Ready head is started, a Process head holds the
        // queue, and an End head is dequeued, so the next event starts on a later frame.
        if(uiEvents.Count > 0) {
            UIEvent ue = uiEvents.Peek();
            if(ue.m_EventState == UIEventState.Ready) {
                if(ue.m_EventType == UIEventType.Show) {
                    ProcessShowUI(ue);
                }
                else if(ue.m_EventType == UIEventType.Hide) {
                    ProcessHideUI(ue);
                }
            }
            else if(ue.m_EventState == UIEventState.Process) {
                return;
            }
            else if(ue.m_EventState == UIEventState.End) {
                uiEvents.Dequeue();
            }
        }
    }

    /// <summary>
    /// The missing-data, missing-prefab and missing-UIBase paths set End so Update moves on.
    /// Otherwise the event stays in Process until UIAnimComplete ends it.
    /// </summary>
    private void ProcessShowUI(UIEvent ue) {
        DataUi ui_data = DataCache.GetUiDataById((int)ue.m_Id);
        if(ui_data == null) {
            ue.m_EventState = UIEventState.End;
            return;
        }

        ue.m_EventState = UIEventState.Process;

        GameObject prefab = Resources.Load(Global.UIPrefabPath + ui_data.prefab) as GameObject;
        if(prefab != null) {
            GameObject goOpen = GameObject.Instantiate(prefab);
            if(goOpen != null) {
                UIBase ui = goOpen.GetComponent<UIBase>();
                if(ui == null) {
                    // A prefab with no UIBase ends the event so the queue keeps moving.
                    ue.m_EventState = UIEventState.End;
                    return;
                }

                // The parent comes from the configured window type, with the Normal root as the
                // fallback for unlisted types.
                GameObject root = GetUIWindowRoot((WindowType)ui_data.type);

                Rect rc = root.GetComponent<RectTransform>().rect;
                RectTransform rt = goOpen.GetComponent<RectTransform>();
                rt.SetParent(root.GetComponent<RectTransform>());
                rt.anchoredPosition3D = Vector3.zero;
                rt.localScale = Vector3.one;
                rt.localEulerAngles = Vector3.zero;
                // Sizing to the root's rect after reparenting makes the window fill its layer, and
                // SetAsLastSibling draws it above earlier siblings.
                rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rc.width);
                rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rc.height);
                rt.SetAsLastSibling();

                UiOpenList.Add(ui);

                // With an Animator and a start animation name, completion comes later through the
                // animation behaviour; otherwise OnAnimComplete(true) is called at once.
                Animator am = ui.GetComponent<Animator>();
                if(am != null && !string.IsNullOrEmpty(ui_data.startAni)) {
                    UiAnimationSM sm = am.GetBehaviour<UiAnimationSM>();
                    sm.OnUiAnimationComplete = ui.OnAnimComplete;
                    sm.PlayAnimation(ui_data.startAni, true, false);
                }
                else {
                    ui.OnAnimComplete(true);
                }
            }
        }
        else {
            ue.m_EventState = UIEventState.End;
        }
    }

    private void ProcessHideUI(UIEvent ue) {
        UIBase ui = GetUiById(ue.m_Id);
        if(ui == null) {
            ue.m_EventState = UIEventState.End;
            Debug.LogError(string.Format("UI (id = {0}) 不存在", ue.m_Id));
            return;
        }

        ue.m_EventState = UIEventState.Process;

        // The end animation name comes from the same config row that was used to show the window.
        DataUi ui_data = DataCache.GetUiDataById((int)ue.m_Id);

        Animator am = ui.GetComponent<Animator>();
        if(am != null && !string.IsNullOrEmpty(ui_data.endAni)) {
            UiAnimationSM sm = am.GetBehaviour<UiAnimationSM>();
            sm.OnUiAnimationComplete = ui.OnAnimComplete;
            sm.PlayAnimation(ui_data.endAni, false, false);
        }
        else {
            ui.OnAnimComplete(false);
        }
    }

    /// <summary>
    /// With isStart false (a close finished), the window leaves the open list. Only the head event
    /// is ended, and only when its id matches this window, so a callback for a different window
    /// leaves the queue waiting.
    /// </summary>
    public void UIAnimComplete(UIBase ui, bool isStart) {
        if (!isStart) {
            UiOpenList.Remove(ui);
        }
        UIEvent ue = uiEvents.Peek();
        if (ue != null && ue.m_Id == ui.m_UiId) {
            ue.m_EventState = UIEventState.End;
        }
    }

    private GameObject GetUIWindowRoot(WindowType type) {
        // Starts with the Normal root, so any type not matched below gets Normal.
        GameObject goRoot = NormalUIWindowRoot;
        switch (type) {
            case WindowType.Fixed: {
                goRoot = FixedUIWindowRoot;
            }
            break;

            case WindowType.Normal: {
                goRoot = NormalUIWindowRoot;
            }
            break;


            case WindowType.Popup: {
                goRoot = PopupUIWindowRoot;
            }
            break;
        }

        return goRoot;
    }
}
