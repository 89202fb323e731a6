namespace DrasaVex.Domain.Enums
{
    /// <summary>
    /// None is -1, so 0 means Resident and an unset field reads as a resident, not as None.
    /// </summary>
    public enum PfrResidentStatus
    {        
        None = -1,
        Resident = 0,
        NonResident = 1,
        NRSpecialist = 2,
        NRAssistant = 3,
        NRRefugee = 4,
        Patent = 5,
        ResSpecialist = 6,
        Remote = 7,
        NREaes = 8,
        /// <summary>
        /// 20 is set apart from the contiguous range 0 to 8.
        /// </summary>
        ForAgent = 20,
        NotResident = NonResident, NotResidentSpecialist = NRSpecialist, NotResidentAssistant = NRAssistant, NotResidentRefugee = NRRefugee,
        NotResidentPatent = Patent, ResidentHighQualifiedSpecialist = ResSpecialist, NotResidentRemoteWorker = Remote, NotResidentEAEU = NREaes, ForeignAgent = ForAgent,
    }
}
