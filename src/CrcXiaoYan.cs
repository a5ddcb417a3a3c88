/*
 * Reflected CRC-16 with polynomial 0xA001, start value 0xFFFF and no final XOR, computed bit by
 * bit over the half-open range start..end.
 */
namespace M_busToModbusPeiZhi
{
    /// <summary>
    /// CRC校验
    /// </summary>
    public class CrcXiaoYan
    {
        /// <summary>
        /// Modbus RTU 的 CRC16，校验 data[start] 到 data[end - 1]。
        /// 返回值的高8位是先发送的字节（CRC低字节），低8位是后发送的字节。
        /// </summary>
        public static int CRC16(byte[] data, int start, int end)
        {
            int crc = 0xFFFF;
            for (int i = start; i < end; i++)
            {
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 1) == 1)
                        crc = (crc >> 1) ^ 0xA001;
                    else
                        crc >>= 1;
                }
            }
            // Swaps the two bytes of the register: for 01 03 00 00 00 01 the register ends at
            // 0x0A84 and 0x840A is returned.
            return ((crc & 0xFF) << 8) | (crc >> 8);
        }
    }
}
