using DevExpress.Skins;
using DevExpress.UserSkins;

namespace DrasaVex.Client.Desktop
{
  /// <summary>
  /// SkinManager приложения Б2Н
  /// </summary>
  public class B2NSkinManager : System.ComponentModel.Component
  {
    /// <summary>
    /// Creating this component registers the B2Next skin assembly with DevExpress.
    /// </summary>
    public B2NSkinManager()
    {
      //Регистрация в DevExpress SkinManager
      SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.B2Next).Assembly);
    }
  }
}
