/*
 * Holds the raw buffers of one received packet, a fixed header and a body, with their size, and
 * declares the callback shapes for connect and disconnect results.
 */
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

    public delegate void OnConnect(bool connected);
    public delegate void OnDisconnect(string reason);
}
