using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    /// <summary>
    /// Фабрика для создания информации об имени и последней версии формы отчета <see cref="NameVersionFormsInfo"/>
    /// </summary>
    public class NameVersionFormsInfoFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Создает информацию об имени и последней версии формы отчета
        /// </summary>
        /// <param name="code">Код кдо</param>
        /// <returns>Информация об имени и последней версии формы отчета</returns>
        public NameVersionFormsInfo Fetch(string code)
        {
            // Starts null so that a code no form type has leads to a null result.
            B2NDocType databaseObject = null;
            using (Csla.Data.EF6.DbContextManager<B2SqlDbContext> ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The form type is selected by its code.
                databaseObject = ctx.DbContext.B2NDocType.Include(dt => dt.B2NDocForm_DocTypeId).FirstOrDefault(dt => dt.Knd == code);
            }

            // Callers must handle a null result when no form type has the code.
            if (databaseObject != null)
            {
                NameVersionFormsInfo reportFormNameVersionInfo = new NameVersionFormsInfo();

                // The included form versions are loaded but none of their values are copied to the
                // result.
                LoadProperty(reportFormNameVersionInfo, NameVersionFormsInfo.propId, databaseObject.Id);
                LoadProperty(reportFormNameVersionInfo, NameVersionFormsInfo.propTypeName, databaseObject.TypeName);
                LoadProperty(reportFormNameVersionInfo, NameVersionFormsInfo.propDescription, databaseObject.Description);
                LoadProperty(reportFormNameVersionInfo, NameVersionFormsInfo.propRegularName, databaseObject.RegularName);
                LoadProperty(reportFormNameVersionInfo, NameVersionFormsInfo.propKND, databaseObject.Knd);

                return reportFormNameVersionInfo;
            }
            else
            {
                return null;
            }
        }
    }
}
