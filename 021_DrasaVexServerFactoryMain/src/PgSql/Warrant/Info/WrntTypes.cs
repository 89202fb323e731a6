using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.Warrant.Info
{
    // AGENT_TYPE and WITNESS_TYPE of a warrant row, by the domain's warrant enums.
    internal enum WrntAgentType
    {
        AgentEmployee = (int)WarrantAgentType.NativeWorker,
        AgentLegal = (int)WarrantAgentType.LAgent,
        AgentPrivatePerson = (int)WarrantAgentType.NAgent
    }

    internal enum WrntWitnessType
    {
        WitnessLegal = (int)WarrantWitnessType.LegalPerson,
        WitnessPerson = (int)WarrantWitnessType.NaturalPerson
    }
}
