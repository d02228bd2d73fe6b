namespace MasterActivationKeyCode
{
    public enum CAP_CODE : short
    {
        CAP_CURVER = 1,
    }
}
