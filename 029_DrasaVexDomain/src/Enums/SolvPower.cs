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
        Full = Prof, IsGranted = Prof, License = Prof, ProfPower = Prof, BasicPower = Gray, NoPower = None,
        NotDefined = -1, // no answer from the plane: neither granted nor refused
        no = None, NotSpecified = None, Demo = Gray, Present = Gray,
        Admin = 3, Init = NotDefined,
        Critical = 4, // the navigator's "go back" entry of the period list: no licence decoration
        Obligatory = Prof, Low = Gray, // licence decoration of navigator nodes (020 NavHelper),
        // names the desktop client (020) uses
        Fatal = 1000,
        Forbidden = None,
        Ok = Prof,
    }
}
