// Stand-in for the USB licence dongle's driver (CUsbDog). No dongle can be had here, so every
// call refuses: NTFindFirst never finds one, and the licence and trial checks stay in force.
namespace RenreZa.app
{
    static class CUsbDog
    {
        const int NotFound = -1;

        public static int NTFindFirst(string code) { return NotFound; }

        public static int NTLogin(string password) { return NotFound; }

        public static int NTRead(int address, int length, byte[] buffer) { return NotFound; }

        public static int NTLogout() { return NotFound; }
    }
}
