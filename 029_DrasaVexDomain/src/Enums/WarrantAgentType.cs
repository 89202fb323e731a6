/*
 * Agent types 0 to 3; Physical and Person alias NAgent (2), and WarrantDriven adds 3.
 */
namespace DrasaVex.Domain.Enums
{
    public enum WarrantAgentType
    {
        NativeWorker = 0, 
        LAgent = 1, 
        NAgent = 2,
        NObligorChiefObligor = NativeWorker, NObligorLerson = LAgent, Physical = NAgent, Person = NAgent,
        Employee = NativeWorker, ForLP = LAgent, ForNP = NAgent, WarrantDriven = 3,
    }
}
