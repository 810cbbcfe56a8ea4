/*
 * Runs one group of channels with a shared volume and mute state. Play takes a cached channel for
 * the same url, or a pooled one, sets it up, and adds it to the playing list. Channels leave the
 * playing list through Add2Cache, where they wait under their url. A channel left unused in the
 * cache is passed to Recover, which returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityBase.ObjPool;
using System;

namespace Game.Sound
{
    public class SoundCtrl
    {
        /// <summary>
        /// Applied to each channel as it starts, and to playing channels when it changes. Cached
        /// channels are not updated until they are reused.
        /// </summary>
        protected float m_volume = 1.0f;
        protected bool m_muted = false;
        protected ObjPool<SoundChannel> m_pool;
        protected List<SoundChannel> m_playingList;
        /// <summary>
        /// Cached channels keyed by url, oldest first.
        /// </summary>
        protected Dictionary<string, List<SoundChannel>> m_cacheDic;

        public SoundCtrl(int capacity = 8)
        {
            // The pool is sized 128 whatever capacity is; capacity only presizes the playing list.
            m_pool = new ObjPool<SoundChannel>(128);
            m_playingList = new List<SoundChannel>(capacity);
            m_cacheDic = new Dictionary<string, List<SoundChannel>>();
        }

        public virtual bool muted
        {
            get
            {
                return m_muted;
            }
            set
            {
                if (m_muted == value)
                {
                    return;
                }
                m_muted = value;
                for (int i = 0; i < m_playingList.Count; i++)
                {
                    m_playingList[i].muted = value;
                }
            }
        }

        public virtual float volume
        {
            get
            {
                return m_volume;
            }
            set
            {
                if (m_volume == value)
                {
                    return;
                }

                // Clamped to [0, 1]: 1.5 becomes 1 and -0.2 becomes 0. The equality check runs
                // before clamping, so setting 1.5 while at 1 still reapplies 1 to every playing
                // channel.
                if (value <= 0)
                {
                    value = 0.0f;
                }

                if (value >= 1.0f)
                {
                    value = 1.0f;
                }

                m_volume = value;
                for (int i = 0; i < m_playingList.Count; i++)
                {
                    SoundChannel channel = m_playingList[i];
                    channel.volume = value;
                }
            }
        }

        public virtual SoundChannel Play(string url, bool isSound, int loops, Action<object> endCallback, object callbackParam, float startTime, Vector3 location)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            var channel = GetChannel(url);
            channel.isSound = isSound;
            channel.location = location;
            channel.loops = loops;
            channel.endCallback = endCallback;
            channel.callbackParam = callbackParam;
            channel.startTime = startTime;
            channel.volume = this.m_volume;
            channel.muted = m_muted;
            // url is set last because, for a cached channel with the same url, the setter plays at
            // once. Loops, startTime, volume and mute must already be in place by then.
            channel.url = url;
            // The channel is added even when the url is unlisted and nothing loads.
            m_playingList.Add(channel);
            return channel;
        }

        /// <summary>
        /// 根据url缓存池中获取一个SoundChannel
        /// ps:SoundChannel,音效管道，每个channel应该有宿主节点Node, 挂载着自己的播放的音效，不同的sound extends SoundChannel,一个SoundCtrl 包括多个Channel，达到多音效叠加播放的效果
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        protected virtual SoundChannel GetChannel(string url)
        {
            SoundChannel channel = null;
            List<SoundChannel> list = null;
            // The first cached channel for the url is reused, so its clip needs no reload; its
            // recycle countdown is stopped first.
            m_cacheDic.TryGetValue(url, out list);
            if (list != null && list.Count > 0)
            {
                channel = list[0];
                channel.StopCountdown();
                list.RemoveAt(0);
            }
            else
            {
                channel = m_pool.GetObj();
            }

            return channel;
        }

        public virtual void StopAll()
        {
            // Runs backwards because Stop caches each channel, and Add2Cache removes it from this
            // list.
            for (int i = m_playingList.Count - 1; i >= 0; i--)
            {
                m_playingList[i].Stop();
            }
        }

        /// <summary>
        /// 将停止播放的音效放入缓存池，待回收
        /// </summary>
        /// <param name="channel"></param>
        protected internal virtual void Add2Cache(SoundChannel channel)
        {
            // Reset keeps the url, so the channel is filed under the url it played.
            channel.Reset();
            m_playingList.Remove(channel);
            List<SoundChannel> list = null;
            m_cacheDic.TryGetValue(channel.url, out list);
            if (list == null)
            {
                list = new List<SoundChannel>();
                m_cacheDic[channel.url] = list;
            }
            channel.Countdown();
            list.Add(channel);
        }

        /// <summary>
        /// 回收到对象池
        /// </summary>
        /// <param name="channel"></param>
        protected internal virtual void Recover(SoundChannel channel)
        {
            List<SoundChannel> list = null;
            m_cacheDic.TryGetValue(channel.url, out list);
            if (list != null)
            {
                // Removing the cache entry first keeps GetChannel from handing out a channel that
                // is back in the pool.
                list.Remove(channel);
            }
            m_pool.RecycleObj(channel);
        }
    }
}
