/*
 * A TCP client that frames each outgoing message with a 4-byte big-endian length header (the
 * length counts the header itself) and hands each complete incoming body to a Lua function.
 * Connect resolves the host and starts an asynchronous connect. The socket callbacks run on other
 * threads and only set flags or move bytes into _sendBuffer and _msgBuffer, under _sendLock and
 * _recvLock. OnUpdate must be called repeatedly by the owner: it checks the connect timeout,
 * reports the connect result, starts at most one send and one receive at a time, and parses
 * buffered frames for about 30 ms. Send only queues bytes, and Close(false) defers closing until
 * the buffers drain.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using LuaInterface;

namespace NetC
{
    public class ClientSocket : IDisposable
    {
        /// <summary>
        /// Every frame starts with this many length bytes, and the length they hold includes them.
        /// </summary>
        const int HEADER_SIZE = 4;
        const int SEND_BUFFER_SIZE = 32768;
        const int RECEIVE_BUFFER_SIZE = 65536;
        /// <summary>
        /// Capacity of _msgBuffer; DoRecvFromSocket shrinks each read so unparsed bytes never
        /// exceed it.
        /// </summary>
        const int MSG_BUFFER_SIZE = 131072;
        /// <summary>
        /// Largest body Recv accepts, and the size of _msgData, which is reused for every body.
        /// </summary>
        const int MAX_MSG_SIZE = 32768;
        /// <summary>
        /// Send grows _sendBuffer by doubling up to this cap; needing more than this many pending
        /// bytes disconnects.
        /// </summary>
        const int MAX_BUFFER_SIZE = 8388608;	// max size of a buffer

        Socket _socket;
        /// <summary>
        /// The first _sendSize bytes are framed data not yet sent; Send may replace this array with
        /// a larger one.
        /// </summary>
        byte[] _sendBuffer = new byte[SEND_BUFFER_SIZE];
        /// <summary>
        /// Scratch for one BeginReceive; OnReceiveData copies what arrives into _msgBuffer.
        /// </summary>
        byte[] _receiveBuffer = new byte[RECEIVE_BUFFER_SIZE];
        /// <summary>
        /// Unparsed received bytes; during parsing they start at _recvStartIndex, and between
        /// OnUpdate passes they are compacted to start at 0.
        /// </summary>
        byte[] _msgBuffer = new byte[MSG_BUFFER_SIZE];
        byte[] _msgData = new byte[MAX_MSG_SIZE];
        /// <summary>
        /// Scratch used to reverse the big-endian header before BitConverter reads it.
        /// </summary>
        byte[] _msgTempByte = new byte[HEADER_SIZE];

        ConnectState _currentState = ConnectState.INVALID;

        /// <summary>
        /// Guarded by _sendLock; the receive counters below are guarded by _recvLock.
        /// </summary>
        int _sendSize = 0;
        int _recvSize = 0;
        int _recvStartIndex = 0;
        /// <summary>
        /// These two flags keep at most one BeginSend and one BeginReceive outstanding; the
        /// callbacks clear them.
        /// </summary>
        bool _isSending = false;
        bool _isReceiving = false;
        /// <summary>
        /// A graceful close request; OnUpdate closes the socket once the pending data has drained.
        /// </summary>
        bool _isClosing = false;

        readonly object _sendLock = new object();
        readonly object _recvLock = new object();
        /// <summary>
        /// Set on the callback thread and consumed by OnUpdate, so that the connect callback runs
        /// on the caller's thread.
        /// </summary>
        bool _connectFinish = false;
        LuaFunction _receiveCallback;
        OnConnect _connectCallback;
        OnDisconnect _disconnectCallback;
        bool _isConnecting = false;
        /// <summary>
        /// _startConnectTick is in milliseconds from Environment.TickCount, while _connectTimeout
        /// is in seconds and is multiplied by 1000 in OnUpdate.
        /// </summary>
        int _startConnectTick = 0;
        int _connectTimeout = 0;

        int _lastMsgID = 0;

        /// <summary>
        /// Created once per Connect and reused for every send and receive.
        /// </summary>
        AsyncCallback _onSendDataCallback;
        AsyncCallback _onReceiveDataCallback;

        /// <summary>
        /// Debug.isDebugBuild is read once, on the first SocketConnected call, and cached.
        /// </summary>
        bool _initDebug = false;
        bool _isDebug = false;

        /// <summary>
        /// Closes any earlier socket first, which disposes its Lua receive function and clears all
        /// callbacks. A literal IP is used directly; otherwise DNS is queried and the first IPv4
        /// address is preferred, falling back to the first address of any family. If resolution
        /// fails, the method logs and returns without invoking any callback. A successful start
        /// reports its result later through OnUpdate.
        /// </summary>
        public void Connect(string ip, int port, int timeout, OnConnect onConnect, OnDisconnect onDisconnect, LuaFunction onReceiveMsg)
        {
            CloseSocket(true);

            if (string.IsNullOrEmpty(ip))
            {
                GI.Log("ip为空");
                return;
            }
            
            _onSendDataCallback = new AsyncCallback(OnSendData);
            _onReceiveDataCallback = new AsyncCallback(OnReceiveData);

            IPAddress remoteIPAddress = null;

            try
            {
                if (!IPAddress.TryParse(ip, out remoteIPAddress))
                {
                    bool hasIpV4 = false;
                    IPAddress[] addresses = Dns.GetHostAddresses(ip);
                    if (addresses.Length == 0)
                    {
                        GI.Log(string.Format("域名异常: ip = {0}", ip));
                        return;
                    }
                    for (int i = 0; i < addresses.Length; ++i)
                    {
                        IPAddress address = addresses[i];
                        if (address.AddressFamily == AddressFamily.InterNetwork)
                        {
                            hasIpV4 = true;
                            remoteIPAddress = address;
                            break;
                        }
                    }

                    if(!hasIpV4)
                    {
                        // For example, a host with only IPv6 addresses takes the first of them.
                        remoteIPAddress = addresses[0];
                    }
                }
            }
            catch (Exception ex)
            {
                GI.Log(string.Format("ip解析失败 {0} {1}", ip, port));
                GI.LogError(ex.ToString());
                return;
            }

            if (remoteIPAddress == null)
            {
                GI.Log(string.Format("非法的目标地址: ", ip));
                return;
            }

            // The socket family follows the chosen address, so an IPv6 address gets an IPv6
            // socket.
            _socket = new Socket(remoteIPAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // Disables Nagle's algorithm so small frames go out without waiting to coalesce.
            _socket.NoDelay = true;
            _socket.SendBufferSize = SEND_BUFFER_SIZE;
            _socket.ReceiveBufferSize = MSG_BUFFER_SIZE;

            _connectCallback = onConnect;
            _disconnectCallback = onDisconnect;
            _receiveCallback = onReceiveMsg;
            _connectTimeout = timeout;

            try
            {
                // The flags are set before BeginConnect because the callback may run on another
                // thread before BeginConnect returns.
                _isConnecting = true;
                _startConnectTick = Environment.TickCount;
                _currentState = ConnectState.CONNECTING;
                // The socket is passed as AsyncState so the callback ends the connect on the
                // socket that began it, even if _socket has been replaced since.
                _socket.BeginConnect(remoteIPAddress, port, new AsyncCallback(OnConnect), _socket);
            }
            catch (Exception ex)
            {
                GI.LogError(ex.ToString());
                // A failure to start closes the socket and drops the callbacks, so nothing is
                // reported to them.
                CloseSocket(true);
            }
        }

        /// <summary>
        /// Closes without disposing the Lua receive function, but the reference to it is still
        /// dropped.
        /// </summary>
        public void Dispose()
        {
            CloseSocket(false);
        }

        /// <summary>
        /// Runs on a callback thread and invokes no user callback; it only records the outcome for
        /// OnUpdate. The state becomes CONNECTED only if _socket still reports Connected after
        /// EndConnect succeeds.
        /// </summary>
        void OnConnect(IAsyncResult ar)
        {
            try
            {
                Socket t = (Socket)ar.AsyncState;
                // EndConnect throws on a refused or failed connect, which skips the state updates
                // below.
                t.EndConnect(ar);
                _isConnecting = false;
                _currentState = IsConnected() ? ConnectState.CONNECTED : ConnectState.INVALID;
                _connectFinish = true;
            }
            catch (System.ObjectDisposedException)
            {
                // Ignore since otherwise there is no other simple way
                // to prevent this error
            }
            catch (SocketException socketException)
            {
                // A refused or failed connect leaves the state INVALID with _connectFinish set, so
                // OnUpdate reports false and closes. The socket is closed before it is dropped.
                ((Socket)ar.AsyncState).Close();
                _socket = null;
                _isConnecting = false;
                _connectFinish = true;
                _currentState = ConnectState.INVALID;
                GI.LogError(socketException.ToString());
            }
            catch (System.Exception ex)
            {
                GI.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Shutdown and Close run in separate try blocks, so a failed Shutdown still closes the
        /// socket. The method then resets the state, the flags and both buffer counters, taking
        /// each lock in turn. disposeCallback decides only whether the Lua function is disposed;
        /// all three callback references are cleared in either case. Late callbacks from the closed
        /// socket are ignored by their AsyncState checks.
        /// </summary>
        void CloseSocket(bool disposeCallback)
        {
            try
            {
                if (_socket != null && _socket.Connected)
                {
                    _socket.Shutdown(SocketShutdown.Both);
                }
            }
            catch (System.Exception ex)
            {
                GI.LogError(ex.ToString());
            }

            try
            {
                if (_socket != null)
                {
                    _socket.Close();
                }
            }
            catch (System.Exception ex)
            {
                GI.LogError(ex.ToString());
            }

            _socket = null;
            _currentState = ConnectState.INVALID;

            _isSending = false;
            _isReceiving = false;
            _isClosing = false;

            lock (_sendLock)
            {
                _sendSize = 0;
            }

            lock (_recvLock)
            {
                _recvSize = 0;
                _recvStartIndex = 0;
            }

            if (disposeCallback && _receiveCallback != null)
            {
                _receiveCallback.Dispose();
            }
            _connectCallback = null;
            _disconnectCallback = null;
            _receiveCallback = null;
        }

        /// <summary>
        /// With forceClose false, the socket stays open until OnUpdate sees the send and receive
        /// buffers empty.
        /// </summary>
        public void Close(bool forceClose)
        {
            if (forceClose)
            {
                CloseSocket(true);
            }
            else
            {
                _isClosing = true;
            }
        }

        public bool IsConnected()
        {
            return _socket != null && _socket.Connected;
        }

        /// <summary>
        /// In non-debug builds this is the same as IsConnected. Debug builds also poll the socket:
        /// readable with no bytes available means the peer has closed the connection.
        /// </summary>
        public bool SocketConnected()
        {
            if (!_initDebug)
            {
                _initDebug = true;
                _isDebug = Debug.isDebugBuild;
            }

            if (!_isDebug) return IsConnected();

            if (_socket == null)
            {
                return false;
            }
            if (!_socket.Connected)
            {
                return false;
            }

            // The Poll timeout is in microseconds, so this blocks for up to 1 ms.
            bool part1 = _socket.Poll(1000, SelectMode.SelectRead);
            bool part2 = (_socket.Available == 0);
            if (part1 && part2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The steps run in this order: the connect timeout, the connect result, the liveness
        /// check, the graceful close, Flush, starting a receive, then parsing. Callbacks and the
        /// Lua function are invoked only from here, on the caller's thread.
        /// </summary>
        public void OnUpdate()
        {
            // For example, a timeout of 5 gives up once more than 5000 ms have passed since
            // Connect.
            if (_isConnecting && (Environment.TickCount - _startConnectTick > _connectTimeout * 1000))
            {
                _isConnecting = false;

                if (_connectCallback != null)
                {
                    _connectCallback(false);
                }
                // This clears the callbacks, so a connect that completes later reports nothing.
                Close(true);
            }

            if (_connectFinish)
            {
                _connectFinish = false;
                if (_currentState == ConnectState.CONNECTED)
                {
                    if (_connectCallback != null)
                    {
                        // IsConnected() is passed rather than true, so a socket that dropped since
                        // the callback reports false.
                        _connectCallback(IsConnected());
                    }
                }
                else if (_currentState == ConnectState.INVALID)
                {
                    if (_connectCallback != null)
                    {
                        _connectCallback(false);
                    }

                    Close(true);
                    return;
                }
            }
            if (_currentState != ConnectState.CONNECTED)
            {
                return;
            }

            if (!IsConnected())
            {
                OnConnectLost("服务器断开连接");
                Close(true);
                return;
            }

            // The graceful close waits until both buffers are empty.
            if (_isClosing && _sendSize <= 0 && _recvSize <= 0)
            {
                // 断线重连前，确保接收列表已经清空
                if (IsConnected())
                {
                    CloseSocket(true);
                }
                return;
            }

            try
            {
                // Flush starts an asynchronous send of everything queued so far. Bytes from the
                // receive started next arrive on a callback thread and are parsed in this pass or
                // a later one.
                Flush();
                DoRecvFromSocket();

                lock (_recvLock)
                {
                    int time = Environment.TickCount;
                    // Parsing restarts at index 0 because the previous pass compacted its
                    // leftovers to the front.
                    _recvStartIndex = 0;
                    // Frames are parsed until one is incomplete or 30 ms have passed; anything
                    // left over waits for the next OnUpdate.
                    do
                    {
                        // 防止一直阻塞在这
                        if (!Recv() || Environment.TickCount - time >= 30)
                        {
                            break;
                        }
                    } while (true);
                    if (_recvStartIndex > 0 && _recvSize > 0)
                    {
                        // For example, a 14-byte frame followed by 3 bytes of the next leaves
                        // _recvStartIndex 14 and _recvSize 3, so those 3 bytes move to index 0.
                        // _recvLock stays held through this step because OnReceiveData appends at
                        // offset _recvSize, which is only right once the data starts at 0.
                        System.Buffer.BlockCopy(_msgBuffer, _recvStartIndex, _msgBuffer, 0, _recvSize);
                    }

                    // Here only the send buffer must be empty; CloseSocket discards any unparsed
                    // received bytes.
                    if (_isClosing && _sendSize <= 0)
                    {
                        if (IsConnected())
                        {
                            CloseSocket(true);
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception in this pass is treated as a lost connection.
                OnConnectLost(e.ToString());
                CloseSocket(true);
                GI.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Marks the state INVALID and passes the reason to the disconnect callback; callers close
        /// the socket afterwards.
        /// </summary>
        void OnConnectLost(string ex)
        {
            _currentState = ConnectState.INVALID;
            if (_disconnectCallback != null)
            {
                _disconnectCallback(ex);
            }
        }

        /// <summary>
        /// Appends one frame to _sendBuffer, and the next OnUpdate transmits it; msgId appears only
        /// in a log line. Returns false when closing, not connected, over the size cap, or on an
        /// exception. Growth doubles the capacity until the frame fits: for example, capacity 32768
        /// with _sendSize 30000 and length 5000 needs 35004 bytes and grows to 65536.
        /// </summary>
        public bool Send(string msgId, byte[] msgData, int length)
        {
            if (_isClosing || !IsConnected())
            {
                return false;
            }
            lock (_sendLock)
            {

                try
                {
                    // More than 8 MiB pending is treated as a dead connection.
                    if (_sendSize + length + HEADER_SIZE > MAX_BUFFER_SIZE)
                    {
                        OnConnectLost("发送缓冲区溢出");
                        CloseSocket(true);
                        return false;
                    }

                    //如果发送缓冲区不够大，那就重新分配一个大的，并把数据转移到大的Buffer中
                    if (_sendSize + length + HEADER_SIZE > _sendBuffer.Length)
                    {
                        int nTempSize = _sendBuffer.Length;
                        while (nTempSize < _sendSize + length + HEADER_SIZE)
                        {
                            nTempSize *= 2;
                        }

                        // 不能超过最大大小，否则会溢出
                        // 连续两次大量发包，有可能导致这里溢出，让服务端直接断线吧
                        if (nTempSize > MAX_BUFFER_SIZE)
                        {
                            nTempSize = MAX_BUFFER_SIZE;
                        }

                        byte[] tempBuffer = _sendBuffer;
                        _sendBuffer = new byte[nTempSize];
                        System.Buffer.BlockCopy(tempBuffer, 0, _sendBuffer, 0, tempBuffer.Length);

                    }
                    if (_sendSize + length + HEADER_SIZE > _sendBuffer.Length)
                    {
                        GI.Log(string.Format("Send消息溢出 {0} {1}  {2} {3}", msgId, length, _sendSize, _sendBuffer.Length));
                        OnConnectLost("发送缓冲区溢出");
                        CloseSocket(true);
                        return false;
                    }

                    //封包消息长度
                    PackMsgHead(_sendBuffer, _sendSize, length);

                    //封包逻辑数据
                    if (length > 0 && msgData != null)
                    {
                        System.Buffer.BlockCopy(msgData, 0, _sendBuffer, _sendSize + HEADER_SIZE, length);
                        _sendSize += length;
                    }
                    _sendSize += HEADER_SIZE;
                }
                catch (Exception e)
                {
                    GI.LogError(e.ToString());
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends the whole pending range from index 0 in one BeginSend, and at most one send is
        /// outstanding at a time. OnSendData later removes the bytes that were actually sent.
        /// </summary>
        void Flush()
        {
            if (_isSending)
            {
                return;
            }

            if (_sendSize <= 0)
            {
                return;
            }

            if (!IsConnected())
            {
                return;
            }

            try
            {
                _isSending = true;
                _socket.BeginSend(_sendBuffer, 0, _sendSize, SocketFlags.None, _onSendDataCallback, _socket);
            }
            catch (Exception e)
            {
                GI.LogError(e.ToString());
            }
        }

        /// <summary>
        /// Limits each read so _recvSize plus the read size stays within _msgBuffer. For example,
        /// with 100000 bytes unparsed the read shrinks to 31072. A full buffer starts no read until
        /// parsing frees space.
        /// </summary>
        void DoRecvFromSocket()
        {
            if (_isReceiving)
            {
                return;
            }

            if (!IsConnected())
            {
                return;
            }

            int size = RECEIVE_BUFFER_SIZE;
            if (_recvSize + size >= MSG_BUFFER_SIZE)
            {
                size = MSG_BUFFER_SIZE - _recvSize;
                if (size <= 0)
                {
                    return;
                }
            }

            try
            {
                _isReceiving = true;
                _socket.BeginReceive(_receiveBuffer, 0, size, SocketFlags.None, _onReceiveDataCallback, _socket);
            }
            catch (Exception e)
            {
                GI.LogError(e.ToString());
            }
        }

        // A callback from a socket closed since then leaves the current one alone.
        void CloseLaterIfCurrent(IAsyncResult ar)
        {
            // Only a failure on the live socket requests a close, and OnUpdate carries it out
            // later.
            if (ar.AsyncState == _socket)
            {
                _isClosing = true;
            }
        }

        /// <summary>
        /// Runs on a callback thread. It removes the sent bytes from the front of the buffer under
        /// _sendLock and shifts the unsent rest to index 0, so frames appended during the send stay
        /// behind them. For example, _sendSize 100 with 60 bytes sent moves 40 bytes to the front
        /// and leaves _sendSize 40. Zero bytes sent requests a close.
        /// </summary>
        void OnSendData(IAsyncResult ar)
        {
            try
            {
                int size = ((Socket)ar.AsyncState).EndSend(ar);

                // A send left from a socket closed since then does not touch the current one.
                if (!IsConnected() || ar.AsyncState != _socket) return;

                if (size > 0)
                {
                    lock (_sendLock)
                    {
                        if (size < _sendSize)
                        {
                            System.Buffer.BlockCopy(_sendBuffer, size, _sendBuffer, 0, _sendSize - size);
                        }

                        _sendSize -= size;
                        if (_sendSize < 0)
                        {
                            GI.Log(string.Format("发送数据长度错误: {0} {1}", _sendSize, size));
                            _isClosing = true;
                        }
                    }
                }
                else
                {
                    GI.Log("发送数据出错: " + size);
                    _isClosing = true;
                }
                // This lets the next Flush start another send.
                _isSending = false;
            }
            catch (ObjectDisposedException)
            {
                CloseLaterIfCurrent(ar);
            }
            catch (SocketException socketException)
            {
                CloseLaterIfCurrent(ar);

                GI.LogError(socketException.ToString());
            }
            catch (Exception ex)
            {
                GI.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Appends the received bytes at _msgBuffer[_recvSize]; the read size chosen in
        /// DoRecvFromSocket keeps the copy in bounds. For TCP, a read of zero bytes means the peer
        /// closed, so a graceful close is requested.
        /// </summary>
        void OnReceiveData(IAsyncResult ar)
        {
            try
            {
                int size = ((Socket)ar.AsyncState).EndReceive(ar);

                // A receive left from a socket closed since then does not touch the current one.
                if (!IsConnected() || ar.AsyncState != _socket) return;

                if (size > 0)
                {
                    lock (_recvLock)
                    {
                        System.Buffer.BlockCopy(_receiveBuffer, 0, _msgBuffer, _recvSize, size);
                        _recvSize += size;
                    }
                }
                else
                {
                    _isClosing = true;
                }
                // This lets the next DoRecvFromSocket start another read.
                _isReceiving = false;
            }
            catch (ObjectDisposedException)
            {
                CloseLaterIfCurrent(ar);
            }
            catch (SocketException socketException)
            {
                CloseLaterIfCurrent(ar);

                GI.LogError(socketException.ToString());
            }
            catch (Exception ex)
            {
                GI.Log("远程主机:   " + _recvSize);
                GI.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Writes nLen + 4 as four bytes. Reversing BitConverter's output gives big-endian order on
        /// a little-endian machine; for example, nLen 10 becomes 00 00 00 0E.
        /// </summary>
        void PackMsgHead(byte[] sDstBuff, int offset, int nLen)
        {
            byte[] bytes = System.BitConverter.GetBytes(nLen + HEADER_SIZE);
            Array.Reverse(bytes);
            bytes.CopyTo(sDstBuff, offset);
        }

        /// <summary>
        /// Parses one frame at _recvStartIndex. It returns true when a frame was consumed, and
        /// false when the data is incomplete or the length is bad, which also disconnects. The
        /// header bytes are reversed back before reading, so 00 00 00 0E gives a msgLength of 14
        /// and a 10-byte body.
        /// </summary>
        bool Recv()
        {
            if (!IsConnected()) return false;

            if (_recvSize < HEADER_SIZE)
            {
                return false;
            }

            // 先取出消息长度
            int startIndex = _recvStartIndex;
            for (int n = 0; n < HEADER_SIZE; n++)
            {
                _msgTempByte[n] = _msgBuffer[HEADER_SIZE - 1 - n + startIndex];
            }
            uint msgLengthU = System.BitConverter.ToUInt32(_msgTempByte, 0);
            startIndex += HEADER_SIZE;

            // check length
            int msgLength = (int)msgLengthU;
            // A length of 4 (an empty body) up to 4 + 32768 is accepted. A header value above
            // int.MaxValue turns negative in the cast and fails the lower bound.
            if (msgLength < HEADER_SIZE || msgLength - HEADER_SIZE > MAX_MSG_SIZE)
            {
                GI.Log(string.Format("MsgError Data msgLength = {0}", msgLengthU));
                OnConnectLost("网络出问题了\n" + string.Format("MsgError Data {0}  {1}", msgLengthU, _lastMsgID));
                CloseSocket(true);
                return false;
            }

            // Waits until the entire frame, header included, has arrived.
            if (_recvSize < msgLength)
            {
                return false;
            }

            // The frame is consumed even with no Lua function or a failing call, so one bad
            // message does not stall parsing. The body is pushed with bodyLength, because _msgData
            // may hold stale bytes past it.
            if (_receiveCallback != null)
            {
                try
                {
                    int bodyLength = msgLength - HEADER_SIZE;

                    System.Buffer.BlockCopy(_msgBuffer, startIndex, _msgData, 0, bodyLength);
                    _receiveCallback.BeginPCall();
                    _receiveCallback.PushByteBuffer(_msgData, bodyLength);
                    _receiveCallback.PCall();
                    _receiveCallback.EndPCall();
                }catch(Exception e)
                {
                    GI.LogError(e.ToString());
                }
            }
            
            //更新接收缓冲属性
            _recvStartIndex += msgLength;
            _recvSize -= msgLength;

            return true;
        }

        /// <summary>
        /// Connect sets CONNECTING, OnConnect sets CONNECTED or INVALID, and closing or a lost
        /// connection sets INVALID.
        /// </summary>
        public enum ConnectState
        {
            INVALID = 0,
            CONNECTING = 1,
            CONNECTED = 2,
        }
    }
}
