/*
 * Caches AudioClips by name behind a lazily created singleton, loading each name synchronously on
 * its first request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 音频缓存，音频在 Resources/Audio/ 下。
/// </summary>
public class AudioResMgr
{
    private static AudioResMgr instance;
    private Dictionary<string, AudioClip> mClipMap = new Dictionary<string, AudioClip>();

    public static AudioResMgr Instance
    {
        get
        {
            if (instance == null)
                instance = new AudioResMgr();
            return instance;
        }
    }

    /// <summary>
    /// 调用时即加载，协程只等一帧。
    /// </summary>
    public IEnumerator PreLoad(string name)
    {
        GetAudio(name);
        return NextFrame();
    }

    private static IEnumerator NextFrame()
    {
        yield return null;
    }

    public AudioClip GetAudio(string name)
    {
        AudioClip clip;
        if (!mClipMap.TryGetValue(name, out clip))
        {
            clip = Resources.Load<AudioClip>("Audio/" + name);
            // A missing clip is cached as null too, so later requests return null without loading
            // again.
            mClipMap[name] = clip;
        }
        return clip;
    }

    public void UnloadAudio(string name)
    {
        // Removes only the cache entry; the next GetAudio for that name loads it again.
        mClipMap.Remove(name);
    }
}
