/*
 * Plays one audio clip on its own GameObject through an AudioSource and counts its loops. Setting
 * url looks up the clip's bundle, references and loads it; when loading ends, the clip is attached
 * and plays from startTime. Setting the same url again replays the clip already attached. Play
 * schedules a one-shot timer for the time left, and each expiry counts a play, runs endCallback,
 * and then either restarts or hands the channel to GI.soundMgr.Add2Cache. A cached channel waits
 * through a 60-second countdown before GI.soundMgr.Recover returns it to the pool.
 */
using UnityEngine;
using UnityBase;
using UnityBase.Res;
using UAct;
using UnityBase.ObjPool;
using SceneBase;
using System;
using UnityBase.Timer;
using UnityBase.Util;
using Game.Res;


namespace Game.Sound
{
    public class SoundChannel : IRecyclable
    {
        /// <summary>
        /// Name given to the node while the channel holds no url.
        /// </summary>
        public const string empty_flag = "empty";
        /// <summary>
        /// 播放完毕后，资源的缓存时间
        /// </summary>
        public const int max_waited = 60; //1分钟
        protected string m_url;
        /// <summary>
        /// Decides which controller takes the channel back when it is cached or recovered.
        /// </summary>
        protected internal bool isSound;
        /// <summary>
        /// Limit on the play count; zero or below repeats until the channel is stopped.
        /// </summary>
        protected int m_loops;
        protected int m_playedCount;
        /// <summary>
        /// Start offset in seconds. FirstPlay applies it only when it falls within the clip's
        /// length.
        /// </summary>
        protected internal float startTime;
        protected float m_length;
        /// <summary>
        /// Seconds from the current position to the clip's end, used as the delay of the end timer.
        /// </summary>
        protected float m_time2End;
        /// <summary>
        /// Pause and Stop clear this flag, so a load that finishes afterwards attaches the clip
        /// without playing it.
        /// </summary>
        protected bool playWhenLoaded = true;
        protected internal Action<object> endCallback;
        protected internal object callbackParam;
        protected Vector3 m_location;
        protected GameObject m_node;
        protected AudioSource m_audioSource;

        protected AbData m_ab;
        AbAssetNode m_abNode;

        /// <summary>
        /// GI.soundMgr.rootNode must be set before construction; if it is null, the node stays at
        /// the scene root.
        /// </summary>
        public SoundChannel()
        {
            m_node = new GameObject();
            m_node.transform.parent = GI.soundMgr.rootNode;
            m_audioSource = m_node.AddComponent<AudioSource>();
        }

        public int loops
        {
            get
            {
                return m_loops;
            }
            set
            {
                m_loops = value;
            }
        }

        public int playedCount
        {
            get
            {
                return m_playedCount;
            }
        }

        public float length
        {
            get
            {
                return m_length;
            }
        }

        public Vector3 location
        {
            set
            {
                // Only a changed value moves the node.
                if (m_location != value)
                {
                    m_location = value;
                    m_node.transform.position = m_location;
                }
            }
        }

        public bool muted
        {
            get
            {
                return m_audioSource.mute;
            }
            set
            {
                m_audioSource.mute = value;
            }
        }

        public float volume
        {
            get
            {
                return m_audioSource.volume;
            }
            set
            {
                m_audioSource.volume = value;
            }
        }

        public bool isPlaying
        {
            get
            {
                return m_audioSource.isPlaying;
            }
        }

        /// <summary>
        /// 当前播放的时间进度
        /// </summary>
        public float pos
		{
            get
            {
                return m_audioSource.time;
            }
			set
			{
                m_audioSource.time = value;
            }
        }

        /// <summary>
        /// 音效的url, 会触发加载
        /// </summary>
        public string url
        {
            get
            {
                return m_url;
            }
            set
            {
                // A null or empty url is ignored, and the current clip stays.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                if (m_url != value)
                {
                    // For an unlisted url, GetAbAssetNode logs an error, the old clip and bundle
                    // stay in place, and m_url still changes.
                    m_abNode = GI.resMgr.GetAbAssetNode(value);
                    if(m_abNode !=null)
                    {
                        DoLoad();
                    }
                    
                    m_url = value;
                    m_node.name = m_url;
                }
                else
                {
                    // With the same url, the clip from the earlier load is still attached, so
                    // playing starts without a reload.
                    FirstPlay();
                }
            }
        }
        
        protected virtual void DoLoad()
        {
            // The new bundle is referenced before the old one is let go, so a bundle shared by both
            // stays loaded.
            AbData ab = GI.resMgr.GetResData<AbData>(m_abNode.bundleUrl);
            ab.AddResRefer();
            TryRemoveResRefer();
            m_ab = ab;
            // OnLoadEnd is registered here. TryRemoveResRefer cancels it if the bundle is released
            // while it is still loading.
            m_ab.Load(OnLoadEnd);
        }

        protected void TryRemoveResRefer()
        {
            if (m_ab != null)
            {
                m_ab.RemoveResRefer();
                // If this were not cancelled, a bundle still loading would later call OnLoadEnd on
                // a channel that no longer uses it.
                if(m_ab.state == ResState.Loading)
                {
                    m_ab.CancelLoading(OnLoadEnd);
                }
                m_ab = null;
            }
        }

        protected virtual void OnLoadEnd(ResData resData)
        {
            // Takes the bundle's AudioClip without passing an asset name.
            AudioClip clip = (resData as AbData).GetSubObj<AudioClip>();

            AttachClip(clip);
        }

        private void AttachClip(AudioClip clip)
        {
            // A missing clip stops the channel, and Stop then sends it to the cache.
            if (clip == null)
            {
                Stop();
                return;
            }

            m_audioSource.clip = clip;
            m_length = clip.length;
            if (playWhenLoaded)
            {
                FirstPlay();
            }
        }

        /// <summary>
        /// 根据startTime调整播放进度
        /// </summary>
        protected virtual void FirstPlay()
        {
            // Offsets outside [0, length) are ignored. With a 3 s clip, a startTime of 5 plays
            // from the current position.
            if(startTime < m_length && startTime >=0)
            {
                pos = startTime;
            }

            Play();
        }

        /// <summary>
        /// 一次播放结束
        /// </summary>
        /// <param name="timer"></param>
        protected virtual void OnPlayOnceEnd(object args, TimerHandler timer)
        {
            // With loops set to 2, the first expiry raises the count to 1 and replays; the second
            // raises it to 2 and caches the channel. endCallback runs on every expiry, not only
            // the last one.
            m_playedCount++;
            if (endCallback != null) //如果有音效播放完毕的回调，则执行
            {
                endCallback(callbackParam);
            }
            if (m_loops <= 0 || m_playedCount < m_loops) //如果是循环的， 则继续播放
            {
                pos = 0;
                Play();
            }
            else //不是（or播放完毕），回缓存池
            {
                GI.soundMgr.Add2Cache(this);
            }
        }

        public void Play()
        {
            playWhenLoaded = true;

            m_audioSource.Play();
            // The timer delay is the time left: a 3 s clip at pos 1 ends after 2 s. After Pause,
            // Play re-times from the paused position.
            m_time2End = m_length - pos;

            GI.timerMgr.DoOnce(m_time2End, OnPlayOnceEnd, null);
        }

        public void Pause()
        {
			playWhenLoaded = false;

			m_audioSource.Pause();
            // Removes the pending end timer, so a paused clip is not counted as finished.
            GI.timerMgr.ClearUpdateTimer(OnPlayOnceEnd);
        }

        public void Stop(bool add2Cache = true)
        {
            playWhenLoaded = false;
            m_audioSource.Stop();
            GI.timerMgr.ClearUpdateTimer(OnPlayOnceEnd);
            // Stop(false) leaves the channel in its controller's playing list.
            if (add2Cache)
            {
                GI.soundMgr.Add2Cache(this);
            }
        }

        /// <summary>
        /// 小于指定时间没有被播放，则回收
        /// </summary>
        protected internal virtual void Countdown()
        {
            // SoundCtrl.Add2Cache starts this countdown, and StopCountdown clears it when the
            // cached channel is reused.
            GI.timerMgr.DoOnce(max_waited, OnNotPlayedExists, null);
        }

        protected internal virtual void StopCountdown()
        {
            GI.timerMgr.ClearUpdateTimer(OnNotPlayedExists);
        }

        protected virtual void OnNotPlayedExists(object args, TimerHandler timer) //60秒都没有播放
        {
            GI.soundMgr.Recover(this);
        }

        /// <summary>
        /// Reset keeps m_url, the clip and its bundle reference (released in ResetData), so a cached
        /// channel can replay the same url without loading again.
        /// </summary>
        public void Reset()
        {
            // The loop count goes back to a single play.
            m_loops = 1;
            m_playedCount = 0;
            startTime = 0;
            m_time2End = 0;
            endCallback = null;
            callbackParam = null;
            m_abNode = null;
        }

        /// <summary>
        /// 回收到对象池之前置空相关数据
        /// </summary>
        public void ResetData()
        {
            // Clearing the url makes the next use load afresh. This also releases the bundle
            // reference that Reset kept.
            m_url = string.Empty;
            m_node.name = empty_flag;
            endCallback = null;
            callbackParam = null;
            m_audioSource.clip = null;
            m_playedCount = 0;
            m_length = 0;
            playWhenLoaded = true;
            TryRemoveResRefer();
        }

        public void GiveUp()
        {
            m_url = null;
            endCallback = null;
            callbackParam = null;
            m_audioSource.clip = null;
            // With the audio source nulled, any later property access on this channel throws.
            m_audioSource = null;
            
            UnityEngine.Object.Destroy(m_node);
            TryRemoveResRefer();
        }
    }
}
