namespace DrasaVex.Client.Main.Controller.Calculate.Context
{
    /// <summary>Kinds of calculation context items (B2CalculateContext.ContextType); 1 is an ordinary item.</summary>
    public static class CalculateContextEnum
    {
        /// <summary>A variable (saved list) set by the calculation.</summary>
        public const int Variable = 2;
    }
}
