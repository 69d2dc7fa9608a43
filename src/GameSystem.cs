using UnityEngine;

/// <summary>
/// 游戏入口，第一个场景唯一的对象，跨场景保留
/// </summary>
public class GameSystem : MonoBehaviour
{
    public static GameSystem Instance { get; private set; }

    /// <summary>
    /// DataCache 整个进程只能加载一次表
    /// </summary>
    private static bool m_TablesLoaded = false;

    public Client mClient;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        mClient = new Client();

        // Static, so it survives a reload of this scene, and a second Awake then skips reloading
        // the tables.
        if (!m_TablesLoaded)
        {
            foreach (TextAsset table in Resources.LoadAll<TextAsset>("Data"))
            {
                DataCache.LoadData(table.name, table.text);
            }
            m_TablesLoaded = true;
        }
        // Runs after the tables load, because PlayerSelf.Load reads the hero and time-gift tables.
        DataCache.PreLoadRes();
        PlayerSelf.Instance.Load();

        new GameObject("ObvaVikSDK").AddComponent<ObvaVikSDK>();
        gameObject.AddComponent<TDController>();
        gameObject.AddComponent<AudioManager>();
        gameObject.AddComponent<OnlineTimer>();

        GameObject uiRoot = Instantiate(Resources.Load(Global.UIPrefabPath + "UIRoot")) as GameObject;
        uiRoot.name = Global.UIRoot;
        DontDestroyOnLoad(uiRoot);
    }

    void Start()
    {
        ObvaVikSDK sdk = ObvaVikSDK.Instance;
        sdk.getMobileOperator();
        sdk.getTelShow();
        sdk.getBuffShow();
        sdk.getTipType();
        // The lobby opens only on a successful login; a failure leaves this scene as it is.
        sdk.login(OnLogin);
    }

    /// <summary>
    /// 登录成功进入大厅
    /// </summary>
    private void OnLogin(bool isSucc)
    {
        if (isSucc)
        {
            ToolUtility.ChangeScene(-1, Global.LobbyScene);
        }
    }
}
