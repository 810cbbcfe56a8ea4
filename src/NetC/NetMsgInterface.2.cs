using LuaInterface;

namespace NetC
{
    /// <summary>
    /// Script-facing wrappers; the conversion itself is done entirely by ByteAr_b.
    /// </summary>
    public class NetMsgInterface
    {
        /// <summary>
        /// 将字节数组中的4个字节转换为 Single 浮点数。
        /// </summary>
        /// <param name="bytes">要转换的字节数组。</param>
        /// <returns>由 4 个字节转换所得到的 Single 浮点数。</returns>
        public static float b2f(byte[] bytes)
        {
            return ByteAr_b.b2f(bytes);
        }

        /// <summary>
        /// 将Single类型转换为字节数组
        /// </summary>
        /// <param name="fValue">一个 Single 浮点数值</param>
        /// <returns>一个由 4 个字节组成的数组</returns>
        public static byte[] f2b(float fValue)
        {
            return ByteAr_b.f2b(fValue);
        }

    }
}
