/*
 * Keeps one active ClientSocket for sending, plus a list of sockets that were closed gracefully
 * and are still finishing, and pumps all of them from one repeating timer callback. Init must run
 * first so that OnUpdate is registered. Connect replaces the active socket, and Close either drops
 * it or moves it to the drain list. OnUpdate removes a drained socket once it reports
 * disconnected, and Release undoes Init and force-closes everything.
 */
using LuaInterface;
using System.Collections.Generic;
using UnityEngine;
using UnityBase;

namespace NetC
{
    /// <summary>
    /// Owns the active socket plus sockets still draining after a graceful close. All of them are
    /// driven from one timer loop.
    /// </summary>
    public class NetMgr
    {
        /// <summary>
        /// The active socket used by Send, IsConnected and SocketConnected. It is null when nothing
        /// has connected, and after any Close.
        /// </summary>
        private ClientSocket _socket;
        /// <summary>
        /// Sockets closed with forceClose false. OnUpdate keeps updating them until they report
        /// disconnected.
        /// </summary>
        private List<ClientSocket> _socketWaitingForClose = new List<ClientSocket>();

        public void Init()
        {
            // Registers OnUpdate as the repeating callback. Until this runs, no socket is ever
            // updated.
            GI.timerMgr.DoFrameLoop(1f, OnUpdate, null, 0f, true, false, 0);
        }

        public void Release()
        {
            Close(true);
            // Init starts the loop again.
            GI.timerMgr.ClearUpdateTimer(OnUpdate);
            for (int i = 0; i < _socketWaitingForClose.Count; i++)
            {
                _socketWaitingForClose[i].Close(true);
            }
            _socketWaitingForClose.Clear();
        }

        public void Connect(string ip, int port, int timeout, OnConnect onConnect, OnDisconnect onDisconnect, LuaFunction onReceiveMsg)
        {
            // Force-closes the current socket first, so its callbacks are dropped rather than
            // fired.
            Close(true);

            _socket = new ClientSocket();
            _socket.Connect(ip, port, timeout, onConnect, onDisconnect, onReceiveMsg);
        }
        

        /// <summary>
        /// A graceful close moves the socket to the drain list, so a new Connect can start while
        /// its queued sends finish.
        /// </summary>
        public void Close(bool forceClose)
        {
            if (forceClose)
            {
                if(_socket != null)
                {
                    _socket.Close(true);
                }
                _socket = null;

            }
            else
            {
                if (_socket != null)
                {
                    _socket.Close(false);
                    _socketWaitingForClose.Add(_socket);
                    _socket = null;
                }              
            }
        }

        public bool IsConnected()
        {
            if (_socket != null && _socket.IsConnected())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the same null guard as IsConnected, but asks the socket's SocketConnected instead.
        /// </summary>
        public bool SocketConnected()
        {
            if (_socket != null && _socket.SocketConnected())
            {
                return true;
            }
            return false;
        }

        private void OnUpdate(object args, UnityBase.Timer.TimerHandler timer)
        {
            if (_socket != null)
            {
                _socket.OnUpdate();
            }
            // Each draining socket keeps updating until it disconnects. Iterating backwards keeps
            // indices valid while removing.
            for (int i = _socketWaitingForClose.Count - 1; i >= 0; i--)
            {
                var socket = _socketWaitingForClose[i];
                // Null entries are skipped and never removed from the list.
                if (socket != null)
                {
                    socket.OnUpdate();
                    if (!socket.IsConnected())
                    {
                        _socketWaitingForClose.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Only the active socket can send, so draining sockets are unreachable here. With no
        /// active socket the result is false.
        /// </summary>
        public bool Send(string msgId, byte[] msgData, int length)
        {
            if (_socket != null)
            {
                return _socket.Send(msgId, msgData, length);
            }
            return false;
        }
    }
}
