using DG.Tweening;
using LuaInterface;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace NetC
{
    class NetReceive
    {
        public byte[] byte_head_info;//12byte   
        public byte[] byte_pack_body;//1k the residue 4byte is md5

        public int buffer_size;
    }

    public delegate void OnConnect();
    public delegate void OnDisconnect();
    public class NetMgr
    {
        public void Init()
        {
            Debug.Log("初始化网络管理器接口对象!");

            if (m_lstBuffer != null)
                m_lstBuffer.Clear();
            //资源复用
            m_lstBufferReuse = new List<byte[]>(255);

            //共享缓存
            m_receive = new NetReceive();
            m_receive.byte_head_info = new byte[NetMsgInterface.PACKAGE_HEAD_ALL_SIZE];
            m_receive.byte_pack_body = new byte[NetMsgInterface.PACKAGE_BODY_MAX_SIZE];
            m_receive.buffer_size = 0;

            //消息处理
            thread = new Thread(ProcessSendReceive);
            thread.IsBackground = true;
            thread.Start();

            NetLogic.Init();
        }

        public void Release()
        {
            Close();

            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }

            m_lstBuffer.Clear();
            m_lstBufferReuse.Clear();
            m_receive = null;

            NetLogic.Release();
        }

        public void Connect(string host, int port,int connectTimeout,OnConnect onConnect,OnDisconnect onDisconnect,LuaFunction luaFun)
        {
            Debug.Log("开始连接控制器!");

            if (m_socket != null)
                Close(true);

            m_onConnect = onConnect;
            m_onDisconnect = onDisconnect;

            try
            {
                //0-1000
                m_nConnectTimeout = connectTimeout;

                m_socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //转换为可读格式
                IPAddress ip = IPAddress.Parse(host);
                IPEndPoint ip_point = new IPEndPoint(ip, port);

                IAsyncResult async = m_socket.BeginConnect(ip_point, null, null);
                async.AsyncWaitHandle.WaitOne(m_nConnectTimeout, true);

                if (m_socket.Connected)
                {
                    //首次连接立即认定连接成功
                    SocketConnected();

                    Debug.Log("连接服务器成功，等待握手!");
                    if(luaFun != null)
                        luaFun.Call(true);

                    return;
                }
                else
                {
                    m_socket.Close();
                    m_socket = null;

                    Debug.LogError("连接服务器失败!");
                    if (luaFun != null)
                        luaFun.Call(false);
                }
            }
            catch (Exception ex)
            {
                Debug.LogError("处理连接错误-" + ex.ToString());
                if (luaFun != null)
                    luaFun.Call(false);
            }
        }

        public void Close(bool is_break_thread=false)
        {
            Debug.Log("主动关闭网络连接!");

            if (m_socket != null)
            {
                Debug.Log("网络连接关闭成功!");
                m_socket.Close();
                m_socket = null;
            }

            //线程也被中断
            if (is_break_thread)
            {
                if (m_SendReceiveAutoEvent != null)
                {
                    m_bexit = true;
                    m_SendReceiveAutoEvent.WaitOne();//等待子线程关闭后再继续往后执行
                    m_SendReceiveAutoEvent = new AutoResetEvent(false);
                }
            }

            //回收待发送的和接收到的消息
            for (int i = 0; i < m_lstSend.Count; i++)
                m_lstBufferReuse.Add(m_lstSend[i]);
            for (int i = 0; i < m_lstReceive.Count; i++)
                m_lstBufferReuse.Add(m_lstReceive[i]);
            for (int i = 0; i < m_lstBuffer.Count; i++)
                m_lstBufferReuse.Add(m_lstBuffer[i]);
            m_lstSend.Clear();
            m_lstReceive.Clear();
            m_lstBuffer.Clear();
        }

        public bool IsConnected()
        {
            return (m_socket != null);
        }
        public bool SocketConnected()
        {
            if (m_socket == null)
                return false;
            return !(m_socket.Poll(10, SelectMode.SelectRead) && (m_socket.Available == 0));
        }


        public bool Send(string msg_id_m, byte[] buffer, int buffer_size)
        {
            if (m_socket == null || buffer == null || buffer_size == 0)
                return false;

            byte[] put;
            if (m_lstBufferReuse.Count == 0)
            {
                put = new byte[NetMsgInterface.PACKAGE_HEAD_ALL_SIZE + NetMsgInterface.PACKAGE_BODY_MAX_SIZE];
                m_lstSend.Add(put);
            }
            else
            {
                put = m_lstBufferReuse[m_lstBufferReuse.Count - 1];
                m_lstBufferReuse.RemoveAt(m_lstBufferReuse.Count - 1);
                m_lstSend.Add(put);
            }

            try
            {
                //包头信息
                byte[] send_size   = NetMsgInterface.f2b((float)(NetMsgInterface.PACKAGE_HEAD_INFO_SIZE + buffer_size));
                byte[] send_stream = System.Text.Encoding.Default.GetBytes(msg_id_m);

                Array.Copy(send_size, 0, put, 0, NetMsgInterface.PACKAGE_SIZE_SIZE);
                Array.Copy(send_stream, 0, put, NetMsgInterface.PACKAGE_SIZE_SIZE, NetMsgInterface.PACKAGE_STREAM_SIZE);

                //包体信息
                Array.Copy(buffer, 0, put, NetMsgInterface.PACKAGE_HEAD_INFO_SIZE, buffer_size);
                string md5 = NetUtils.md5(put, NetMsgInterface.PACKAGE_HEAD_INFO_SIZE + buffer_size);
                byte[] send_md5 = System.Text.Encoding.Default.GetBytes(md5);
                Array.Copy(send_md5, 0, put, NetMsgInterface.PACKAGE_HEAD_INFO_SIZE + buffer_size, NetMsgInterface.PACKAGE_MD5_SIZE);
                int send_size_all = NetMsgInterface.PACKAGE_HEAD_INFO_SIZE + buffer_size + NetMsgInterface.PACKAGE_MD5_SIZE;

                m_socket.Send(put, send_size_all, SocketFlags.None);

                return true;
            }
            catch (Exception ex)
            {
                Debug.LogError("发送失败-" + ex.ToString());
            }
            return false;
        }

        void OnReceiveAddData(byte[] buffer, int size)
        {
            //处理数据，解包组包

            for (int i = 0; i < size;)
            {
                //大端小端切换
                if (m_receive.buffer_size < NetMsgInterface.PACKAGE_SIZE_SIZE)
                {
                    m_receive.byte_head_info[m_receive.buffer_size] = buffer[i];
                    m_receive.buffer_size += 1;
                    if (m_receive.buffer_size < NetMsgInterface.PACKAGE_SIZE_SIZE)
                    {
                        ++i;
                        continue;
                    }

                    //目前只判断一下包尺寸。有必要再来检查字符串以及MD5
                    byte[] get_package = new byte[NetMsgInterface.PACKAGE_SIZE_SIZE];
                    Array.Copy(m_receive.byte_head_info, get_package, NetMsgInterface.PACKAGE_SIZE_SIZE);
                    int package_size = (int)NetMsgInterface.b2f(get_package);

                    if (package_size < NetMsgInterface.PACKAGE_HEAD_INFO_SIZE || package_size > NetMsgInterface.PACKAGE_BODY_MAX_SIZE)
                    {
                        Debug.LogError("数据头长度异常!！！！！");
                        m_receive.buffer_size = 0;
                        break;
                    }
                    else if (package_size == NetMsgInterface.PACKAGE_HEAD_INFO_SIZE)
                    {//没有任何包体，经测试，模拟器发送的似乎就是空包，不过这是正常的，应当丢弃
                        m_receive.buffer_size = 0;
                    }
                    i++;
                }
                else if (m_receive.buffer_size < NetMsgInterface.PACKAGE_HEAD_ALL_SIZE)
                {
                    m_receive.byte_head_info[m_receive.buffer_size] = buffer[i];
                    m_receive.buffer_size += 1;
                    if (m_receive.buffer_size < NetMsgInterface.PACKAGE_HEAD_INFO_SIZE)
                    {
                        ++i;
                        continue;
                    }
                    ++i;
                }
                else
                {
                    byte[] get_package = new byte[NetMsgInterface.PACKAGE_SIZE_SIZE];
                    Array.Copy(m_receive.byte_head_info, get_package, NetMsgInterface.PACKAGE_SIZE_SIZE);
                    int package_size = (int)NetMsgInterface.b2f(get_package);


                    int body_read_size = package_size - m_receive.buffer_size + NetMsgInterface.PACKAGE_HEAD_ALL_SIZE;
                    int buffer_read_size = (i + body_read_size <= size) ? body_read_size : size - i;

                    for (int j = 0; j < buffer_read_size; i++, j++)
                    {
                        //读取包体数据
                        //大端小端切换
                        m_receive.byte_pack_body[m_receive.buffer_size - NetMsgInterface.PACKAGE_HEAD_ALL_SIZE] = buffer[i];
                        m_receive.buffer_size += 1;
                    }
                    //处理数据包
                    m_receive.byte_pack_body[package_size - NetMsgInterface.PACKAGE_HEAD_ALL_SIZE] = 0;

                    //添加缓存并处理
                    byte[] put;
                    if (m_lstBufferReuse.Count == 0)
                    {
                        put = new byte[NetMsgInterface.PACKAGE_HEAD_ALL_SIZE + NetMsgInterface.PACKAGE_BODY_MAX_SIZE];
                        m_lstBuffer.Add(put);
                    }
                    else
                    {
                        put = m_lstBufferReuse[m_lstBufferReuse.Count - 1];
                        m_lstBufferReuse.RemoveAt(m_lstBufferReuse.Count - 1);
                        m_lstBuffer.Add(put);
                    }
                    Array.Copy(m_receive.byte_head_info, put, NetMsgInterface.PACKAGE_HEAD_INFO_SIZE);
                    Array.Copy(m_receive.byte_pack_body, 0, put, NetMsgInterface.PACKAGE_HEAD_ALL_SIZE, package_size - NetMsgInterface.PACKAGE_HEAD_ALL_SIZE);

                    //数据整合完成
                    m_receive.buffer_size = 0;
                    string body = System.Text.Encoding.Default.GetString(m_receive.byte_pack_body);

                    //连接反控成功
                    if (body == NetMsg.REQ_CONNECT)
                    {//c 回应连接
                        string send_str = NetMsg.RSP_CONNECT;
                        byte[] send_buffer = System.Text.Encoding.Default.GetBytes(send_str);
                        Send("C", send_buffer, send_buffer.Length);
                    }
                    if (body == NetMsg.ACK_CONNECT)
                    {//s 连接反控成功
                        m_nStatu = 2;
                    }
                    if (body == NetMsg.REQ_DISCONNECT)
                    {
                        m_bexit = true;
                    }

                    //通知处理数据
                    NetLogic.OnAddReceive();
                }
            }
        }

        byte[] ProcessReceive()
        {
            byte[] pRes = null;

            //数据处理
            if (m_lstReceive.Count > 0)
            {
                pRes = m_lstReceive[0];
                m_lstReceive.RemoveAt(0);
            }

            return pRes;
        }

        void ProcessSend()
        {
            //数据发送
            while (m_lstSend.Count > 0)
            {
                Debug.Log("Remain:" + m_lstSend.Count);
                m_lstSend.RemoveAt(0);
            }
        }
        void ProcessReceive(byte[] buffer)
        {
            //数据接收
            //完成解包工作,首先判断包尺寸是否合适，不合适丢弃
            OnReceiveAddData(buffer, buffer.Length);
        }



        int m_nStatu = 0;
        void ProcessSendReceive()
        {
            Debug.Log("数据处理线程开始!");
            while (true)
            {
                //获取套接口状态，发送状态，以及接收的数据
                switch (m_nStatu)
                {
                    case 0:
                        {//初始化状态，等待连接
                            m_onConnect();
                            m_nStatu = 1;
                        }
                        break;
                    case 1:
                        {//已经连接，但处于未握手状态

                        }
                        break;
                    case 2:
                        {//已经连接，等待收发

                            if (!SocketConnected())
                            {//连接断开
                                m_nStatu = 3;
                            }
                            if (IsConnected())
                            {
                                m_bexit = false;
                            }

                            if (m_bexit)
                            {//强制退出

                                m_nStatu = 3;
                            }

                            ProcessSend();

                            if (m_lstSend.Count > 0)
                            {//反馈发送成功
                                m_nStatu = 2;
                            }
                        }
                        break;
                    case 3:
                        {//连接断开

                            //反馈连接断开
                            m_onDisconnect();

                            //全部消息也断开，消息不会保留

                            m_nStatu = 0;
                        }
                        break;
                    default:
                        break;
                }

                //内部逻辑直接在a线程中处理，降低性能消耗，提高效率
                byte[] buffer = ProcessReceive();
                while (buffer != null)
                {
                    //接收数据处理
                    ProcessReceive(buffer);

                    //放回缓存器
                    m_lstBufferReuse.Add(buffer);

                    buffer = ProcessReceive();
                }

                System.Threading.Thread.Sleep(1);


                if (m_bexit)
                    break;
            }

            //关闭线程
            m_SendReceiveAutoEvent.Set();

            NetLogic.Close();
            Debug.Log("数据处理结束!");
        }


        NetReceive m_receive;//临时缓存液
        List<byte[]> m_lstSend = new List<byte[]>();
        List<byte[]> m_lstReceive = new List<byte[]>();
        List<byte[]> m_lstBuffer = new List<byte[]>();
        List<byte[]> m_lstBufferReuse = new List<byte[]>();

        Socket m_socket;
        string host;
        int port;


        OnConnect m_onConnect;
        OnDisconnect m_onDisconnect;
        int m_nConnectTimeout;

        //threading
        Thread thread;
        System.Threading.AutoResetEvent m_SendReceiveAutoEvent = new System.Threading.AutoResetEvent(false);

        bool m_bexit = false;
    }
}
