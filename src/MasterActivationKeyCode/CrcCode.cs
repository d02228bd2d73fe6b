namespace MasterActivationKeyCode
{
    public enum CRCCode
    {
        CRC12 = 0,
        CRC_CCITT = 1,
        CRC16 = 2,
        CRC32 = 3
    }
}
