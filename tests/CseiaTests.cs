using NUnit.Framework;
using RenreZa.app;

namespace RenreZa.Tests
{
    // The Modbus RTU rules that monitoring and the meter settings rest on.
    [TestFixture]
    public class CseiaTests
    {
        static string Parse(params byte[] reply)
        {
            string value;
            new Cseia().Response_Modbus(reply, 7, out value);
            return value;
        }

        [Test]
        public void RequestsAndWritesCarryTheModbusCrc()
        {
            Cseia seia = new Cseia();
            // PV of address 1 channel 1 (register 0x10:01), SV at register 0x00:00, write -200 to 0x00:01.
            Assert.AreEqual(new byte[] { 1, 3, 0x10, 1, 0, 1, 0xD1, 0x0A }, seia.Request_Modbus(1, 1, 16));
            Assert.AreEqual(new byte[] { 1, 3, 0, 0, 0, 1, 0x84, 0x0A }, seia.Request_Modbus(1, 0, 0));
            Assert.AreEqual(new byte[] { 1, 6, 0, 1, 0xFF, 0x38, 0x98, 0x28 }, seia.Write_Modbus(1, 1, -200));
        }

        [Test]
        public void RepliesGiveTheValueOrWhatWentWrong()
        {
            Assert.AreEqual("253", Parse(1, 3, 2, 0x00, 0xFD, 0x79, 0xC5));
            Assert.AreEqual("-200", Parse(1, 3, 2, 0xFF, 0x38, 0xF8, 0x66));
            Assert.AreEqual("HH", Parse(1, 3, 2, 0x7F, 0xFF, 0xD8, 0x34));
            Assert.AreEqual("LL", Parse(1, 3, 2, 0x7F, 0x00, 0x98, 0x74));
            Assert.AreEqual("ERROR", Parse(1, 3, 2, 0x00, 0xFE, 0x79, 0xC5));
            // What the readers put in place of a reply that never came.
            Assert.AreEqual("TO", Parse(0xFF, 0x7E));
        }
    }
}
