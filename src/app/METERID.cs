/*
 * Meter type codes, each with an explicit numeric value.
 */
namespace RenreZa.app
{
    public enum METERID
    {
        MODBUS=16,
        MODBUS_Fence=51,
        CJ918P=11,
    }
}
