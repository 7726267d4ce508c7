namespace PrineLix.PEMultiAmp
{
    /// <summary>RTC power-change event's param1: 0 powers the amplifier on, non-zero puts it in standby.</summary>
    public enum powerEvent
    {
        ponOn = 0,
        ponStandby = 1
    }
}
