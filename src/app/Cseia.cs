/*
 * Builds 8-byte Modbus RTU frames for reading one register (function 0x03) and writing one
 * register (0x06), each with the Modbus CRC-16 appended. It also checks the CRC of a reply and
 * turns the data word into a string.
 */
using System;

namespace RenreZa.app
{
    class Cseia
    {
        public  byte[] Request_Modbus(int addr, int channel, int param)
        {
            byte[] tc = new byte[8];
            // Convert.ToByte throws an OverflowException for values outside 0–255.
            tc[0] = Convert.ToByte(addr);
            tc[1] = 0x03;
            tc[2] = Convert.ToByte(param);
            tc[3] = Convert.ToByte(channel);
            tc[4] = 0;
            tc[5] = 0x01;

            CRC16_S(tc, 6);
            return tc;
        }

        public byte[] Write_Modbus(int addr,  int param, int values)
        {
            byte[] tc = new byte[8];
            tc[0] = Convert.ToByte(addr);
            tc[1] = 0x06;
            tc[2] = 0;
            tc[3] = Convert.ToByte(param);
            // The value goes in big-endian order: 300 = 0x012C gives tc[4]=0x01 and tc[5]=0x2C.
            tc[4] = Convert.ToByte((values >> 8) & 0xff);
            tc[5] = Convert.ToByte(values & 0xff);

            CRC16_S(tc, 6);
            return tc;
        }

        public void Response_Modbus(byte[] recv, int len, out string values)
        {
            // A frame that starts with 0xFF 0x7E is reported as "TO" without a CRC check.
            if (recv[0] == 0xff && recv[1] == 0x7e)
            {
                values = "TO";
                return;
            }
            byte[] rc = new byte[2];
            rc[0] = recv[len - 2];
            rc[1] = recv[len - 1];
            // The CRC is written over the last two bytes of recv, so the received CRC is saved
            // first. This leaves recv holding the computed CRC.
            CRC16_S(recv, len - 2);
            if (rc[0] != recv[len - 2] || rc[1] != recv[len - 1])
            {
                values = "ERROR";
                return;
            }
            // The two bytes before the CRC are read as a signed big-endian word, so 0xFF 0x38
            // gives "ff38", which is -200.
            Int16 tv = Convert.ToInt16(recv[len - 4].ToString("x2") + recv[len - 3].ToString("x2"), 16);
            if (0x7fff == tv) { values = "HH"; return; }
            if (0x7f00 == tv) { values = "LL"; return; }
            values = tv.ToString();
        }

        /// <summary>
        /// Modbus CRC-16 with start value 0xFFFF and reflected polynomial 0xA001. crc16_h holds the
        /// low byte and crc16_l the high byte, and the low byte is stored first. data needs room
        /// for len+2 bytes.
        /// </summary>
        void CRC16_S(byte[] data, int len)
        {
            byte a1, a2;



            byte crc16_h = 0xff;
            byte crc16_l = 0xff;
            byte modbus_l = 0x01;
            byte modbus_h = 0xa0;

            for (int n = 0; n < len; n++)
            {
                crc16_h = (byte)(crc16_h ^ data[n]);

                for (int i = 0; i <= 7; i++)
                {
                    a1 = crc16_l;
                    a2 = crc16_h;
                    crc16_l = (byte)(crc16_l >> 1);
                    crc16_h = (byte)(crc16_h >> 1);
                    if ((a1 & 0x0001) == 1)
                        crc16_h = (byte)(crc16_h | 0x80);
                    if ((a2 & 0x0001) == 1)
                    {
                        crc16_l = (byte)(crc16_l ^ modbus_h);
                        crc16_h = (byte)(crc16_h ^ modbus_l);
                    }
                }
            }
            data[len++] = crc16_h;
            data[len] = crc16_l;

        }
    }
}
