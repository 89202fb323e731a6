/*
 * Implements IB2ReportLoader by handing work to the report, binding and dynamic containers.
 * LoadReport makes a new GUID string as the report id and loads the document under it. That id is
 * the key that UnloadReport and GetKeyBindingContainer take later.
 */
namespace DrasaVex.Client.Main.Controller.StandartReport
{
    using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
    using DrasaVex.Client.Main.Controller.StandardReport;
    using DrasaVex.Client.Main.Module.Interface;
    using System;

    public class StandartReportLoader : IB2ReportLoader
    {
        public string LoadReport(string aDocID)
        {
            // The caller gets this id back and must pass it to the other methods.
            string result = Guid.NewGuid().ToString();
            B2StandardReport.LoadReport(aDocID, result, null);
            return result;
        }

        public void UnloadReport(string aReportID)
        {
            B2StandardReport.ClearReport(aReportID);
        }

        public IB2KeyBindingContainer GetKeyBindingContainer(string aReportID)
        {
            return Bindings.B2KeyBindingContainer.GetContainer(aReportID);
        }

        public IB2DynamicContainer GetDynamicContainer()
        {
            return B2DynamicContainer.Instance;
        }
    }
}
