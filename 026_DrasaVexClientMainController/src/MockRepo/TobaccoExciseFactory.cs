/*
 * Returns a new, default-constructed B2Report on every call, with nothing filled in.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller.MockRepo
{
    public class TobaccoExciseFactory
    {
        public static B2Report GetTobaccoExciseReport()
        {
            return new B2Report();
        }
    }
}
