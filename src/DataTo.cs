/*
 * Static helpers that turn numbers into bytes, bytes into hex text, and bytes into float or uint;
 * the BitConverter calls follow the machine's byte order, while ByteToFloat_ reverses the four
 * bytes first.
 */
using System;
using System.Text;

namespace M_busToModbusPeiZhi
{
    /// <summary>
    /// 数据转换
    /// </summary>
    public class DataTo
    {
        /// <summary>
        /// int 转 4 个字节，低字节在前
        /// </summary>
        public static byte[] IntToByte(int data)
        {
            return BitConverter.GetBytes(data);
        }

        /// <summary>
        /// 字节转十六进制字符串，每个字节两位大写，用 separator 隔开
        /// </summary>
        public static string ByteToString(byte[] data, int start, int length, string separator)
        {
            StringBuilder sb = new StringBuilder();
            // Reads data[start] through data[start + length - 1]; a length of zero gives an empty
            // string, and for bytes 01 AB with separator " " the result is "01 AB".
            for (int i = start; i < start + length; i++)
            {
                if (i > start)
                    sb.Append(separator);
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 4 个字节转 float，低字节在前
        /// </summary>
        public static float ByteToFloat(byte[] data, int start)
        {
            return BitConverter.ToSingle(data, start);
        }

        /// <summary>
        /// 4 个字节转 float，高字节在前（Modbus 顺序）
        /// </summary>
        public static float ByteToFloat_(byte[] data, int start)
        {
            // Reversing puts data[start] as the most significant byte on a little-endian machine,
            // so 41 20 00 00 reads as 10.0.
            return BitConverter.ToSingle(new byte[] { data[start + 3], data[start + 2], data[start + 1], data[start] }, 0);
        }

        /// <summary>
        /// 4 个字节转 UInt32，低字节在前
        /// </summary>
        public static uint ByteToUInt32(byte[] data, int start)
        {
            return BitConverter.ToUInt32(data, start);
        }
    }
}
