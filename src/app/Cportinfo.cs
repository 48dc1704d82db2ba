using System;
using System.IO.Ports;

namespace RenreZa.app
{
    /// <summary>
    /// 端口操作: the serial port opened with Cinf's port settings
    /// </summary>
    class Cportinfo
    {
        public SerialPort seriaPort = new SerialPort();

        public void OpenPort()
        {
            ClosePort();
            seriaPort.PortName = Cinf.portName;
            seriaPort.BaudRate = Cinf.baudRate;
            seriaPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), Cinf.stopBits);
            seriaPort.DataBits = 8;
            seriaPort.Parity = Parity.None;
            seriaPort.ReadTimeout = Cinf.readTimeOut;
            seriaPort.Open();
            // Bytes that came while the port was closed (a pty keeps them; a serial line loses them)
            // would be taken for the next reply.
            seriaPort.DiscardInBuffer();
        }

        public void ClosePort()
        {
            if (seriaPort.IsOpen)
            {
                seriaPort.Close();
            }
        }
    }
}
