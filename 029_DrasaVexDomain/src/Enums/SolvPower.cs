namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// Licence level; 0 means none.
    /// </summary>
    public enum SolvPower
    {
        None = 0,
        Gray = 1,
        Prof = 2,
        // engine switched off: always full; no answer: never
        enAlways = Prof, enNever = None, Licensed = Prof,
        Professional = Prof, Basic = Gray, Base = Gray, Free = None,
    }
}
