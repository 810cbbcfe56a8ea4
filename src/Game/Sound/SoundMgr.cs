/*
 * Splits audio into a music controller and a sound-effect controller and routes calls to them.
 * Music starts at volume 1 and effects at 0.6. Channels call back into Add2Cache and Recover,
 * which pick the controller by the isSound flag set in Play. Init must run before any channel is
 * created, so that channel nodes are parented under a root kept across scene loads.
 */
using UnityEngine;
using UnityBase;
using UnityBase.Res;
using UAct;
using UnityBase.ObjPool;
using SceneBase;
using UnityBase.Util;
using System;
using UnityBase.Timer;

namespace Game.Sound
{
    /// <summary>
    /// 音效管理
    /// </summary>
    public class SoundMgr
    {
        /// <summary>
        /// Parent of every channel node. Init creates it only in the game environment.
        /// </summary>
        protected internal Transform rootNode;

        /// <summary>
        /// 音效控制器
        /// </summary>
        protected SoundCtrl m_soundCtrl;

        /// <summary>
        /// 背景音乐控制器
        /// </summary>
        protected SoundCtrl m_musicCtrl;


        public SoundMgr()
        {
            // The music list is presized for 8 channels and the effects list for 128; each
            // controller's pool holds 128.
            m_musicCtrl = new SoundCtrl(8);
            m_musicCtrl.volume = 1;

            m_soundCtrl = new SoundCtrl(128);
            m_soundCtrl.volume = 0.6f;
        }

        public virtual void Init()
        {
            if (UB.ubUtil.isGameEnv)
            {
                GameObject node = new GameObject();
                node.name = "SoundRootNode";
                rootNode = node.transform;
                UnityEngine.Object.DontDestroyOnLoad(node);
            }
        }

        /// <summary>
        /// 播放音频
        /// </summary>
        /// <param name="url">url</param>
        /// <param name="loops">循环次数</param>
        /// <param name="endCallback">播放完毕回调</param>
        /// <param name="callbackParam">播放完毕回调参数</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="location">播放音乐的发声点</param>
        /// <returns>声音的通道</returns>
        public virtual SoundChannel PlayMusic(string url, int loops = 1, Action<object> endCallback = null, object callbackParam = null,
            float startTime = 0, Vector3 location = default(Vector3))
        {
            // With isSound false, the channel goes back to the music controller when it ends or is
            // recovered.
            return m_musicCtrl.Play(url, false, loops, endCallback, callbackParam, startTime, location);
        }

        public virtual void StopMusic(object key)
        {

        }

        public virtual SoundChannel PlaySound(string url, int loops = 1, Action<object> endCallback = null, object callbackParam = null,
            Vector3 location = default(Vector3))
        {
            // Effects always start from the beginning.
            return m_soundCtrl.Play(url, true, loops, endCallback, callbackParam, 0, location);
        }

        /// <summary>
        /// 设置（获取）静音
        /// </summary>
        public virtual bool muted
        {
            get
            {
                // True only when both groups are muted.
                return soundMuted && musicMuted;
            }
            set
            {
                soundMuted = value;
                musicMuted = value;
            }
        }

        /// <summary>
        /// 设置（获取）音效静音
        /// </summary>
        public virtual bool soundMuted
        {
            get
            {
                return m_soundCtrl.muted;
            }
            set
            {
                m_soundCtrl.muted = value;
            }
        }

        /// <summary>
        /// 设置（获取）背景音乐静音
        /// </summary>
        public virtual bool musicMuted
        {
            get
            {
                return m_musicCtrl.muted;
            }
            set
            {
                m_musicCtrl.muted = value;
            }
        }

        /// <summary>
        /// 切换静音
        /// </summary>
        public virtual void TriggerMuted()
        {
            // With only effects muted, muted reads false. Toggling therefore mutes music as well,
            // rather than unmuting effects.
            muted = !muted;
        }

		/// <summary>
		/// 切换音效静音
		/// </summary>
        public virtual void TriggerSoundMuted()
        {
            soundMuted = !soundMuted;
        }

        /// <summary>
        /// 切换背景音乐静音
        /// </summary>
        public virtual void TriggerMusicMuted()
        {
            musicMuted = !musicMuted;
        }

        /// <summary>
        /// 设置（获取）音效音量
        /// </summary>
        public float soundVolume
        {
            get
            {
                return m_soundCtrl.volume;
            }
            set
            {
                // The controller clamps the value to [0, 1].
                m_soundCtrl.volume = value;
            }
        }

        /// <summary>
        /// 设置（获取）背景音乐音量
        /// </summary>
        public float musicVolume
        {
            get
            {
                return m_musicCtrl.volume;
            }
            set
            {
                m_musicCtrl.volume = value;
            }
        }

        public virtual void StopAll()
        {
            StopAllMusic();
            StopAllSound();
        }

        public virtual void StopAllSound()
        {
            m_soundCtrl.StopAll();
        }

        public virtual void StopAllMusic()
        {
            m_musicCtrl.StopAll();
        }

        protected internal virtual void Add2Cache(SoundChannel channel)
        {
            if (channel.isSound)
            {
                // Routes by isSound, so a channel set up by PlayMusic returns to the music cache.
                m_soundCtrl.Add2Cache(channel);
            }
            else
            {
                m_musicCtrl.Add2Cache(channel);
            }
        }

        protected internal virtual void Recover(SoundChannel channel)
        {
            // Uses the same routing as Add2Cache, so the channel goes to the pool of the
            // controller whose cache held it.
            if (channel.isSound)
            {
                m_soundCtrl.Recover(channel);
            }
            else
            {
                m_musicCtrl.Recover(channel);
            }
        }
    }
}
