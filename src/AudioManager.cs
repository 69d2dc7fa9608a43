/*
 * Plays music and sound effects through two AudioSources that Awake adds to its own object: a
 * looping one for music and one for one-shot effects. Awake also publishes the component as
 * Instance. Start loads the bgm clip through AudioResMgr and plays it only when Global.BGMSwitch
 * is set.
 */
using UnityEngine;

/// <summary>
/// 背景音乐和音效的播放，挂在 GameSystem 上。
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    private const string BGMName = "bgm";
    private AudioSource mBGMSource;
    private AudioSource mEffectSource;

    void Awake()
    {
        Instance = this;
        mBGMSource = gameObject.AddComponent<AudioSource>();
        mBGMSource.loop = true;
        mEffectSource = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        mBGMSource.clip = AudioResMgr.Instance.GetAudio(BGMName);
        if (Global.BGMSwitch)
        {
            mBGMSource.Play();
        }
    }

    public void PlayEffectAudio(string name, float volume)
    {
        // Effects are dropped while Global.AudioSwith is off.
        if (!Global.AudioSwith)
            return;
        mEffectSource.PlayOneShot(AudioResMgr.Instance.GetAudio(name), volume);
    }

    public void StopAudio()
    {
        mEffectSource.Stop();
    }

    public void StopBGM()
    {
        mBGMSource.Stop();
    }

    /// <summary>
    /// 从头播放背景音乐。
    /// </summary>
    public void RestartBGM()
    {
        mBGMSource.Play();
    }

    public void ResumeBGM()
    {
        // UnPause only continues a paused clip, where RestartBGM plays from the beginning.
        mBGMSource.UnPause();
    }
}
