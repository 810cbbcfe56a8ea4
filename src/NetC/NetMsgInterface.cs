/*
 * Holds packet size constants for the network code, plus two helpers that convert a float to and
 * from the byte order opposite to BitConverter's native order.
 */
using System;
using System.Linq;
using System.Text;

namespace NetC
{
    //长度8，并且强制结尾赋予值0
    public class NetCommand
    {
        public string msg_id_m;
        public string client_id_c;
    }

    public class NetMsgInterface
    {
        /// <summary>
        /// Evaluates to 1040, which is PACKAGE_HEAD_ALL_SIZE plus PACKAGE_MD5_SIZE.
        /// </summary>
        internal const int PACKAGE_MAX_SIZE = 1 * 1024 + 12 + 4;//协议12字节，MD5为4字节
        internal const int PACKAGE_HEAD_ALL_SIZE = 1 * 1024 + 12;//允许的最大包尺寸
        /// <summary>
        /// Equals PACKAGE_SIZE_SIZE plus PACKAGE_STREAM_SIZE (4 + 8).
        /// </summary>
        internal const int PACKAGE_HEAD_INFO_SIZE = 12;//包头尺寸
        internal const int PACKAGE_BODY_MAX_SIZE = 1 * 1024;//包体尺寸

        //协议定义
        internal const int PACKAGE_SIZE_SIZE = 4;
        internal const int PACKAGE_STREAM_SIZE = 8;
        internal const int PACKAGE_MD5_SIZE = 4;


        #region 大端小端切换
        public static byte[] f2b(float f)
        {
            byte[] buf = System.BitConverter.GetBytes(f);
            System.Array.Reverse(buf);
            return buf;
        }
        public static float b2f(byte[] buf)
        {
            // Cloned so the caller's array is not reversed in place. Only the first four bytes are
            // read, and fewer than four throws.
            byte[] buf_copy = (byte[])buf.Clone();
            System.Array.Reverse(buf_copy);
            return System.BitConverter.ToSingle(buf_copy, 0);
        }
        #endregion
    }
}
