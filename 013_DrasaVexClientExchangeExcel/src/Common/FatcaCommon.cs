/*
 * Holds six constant Russian-language captions, naming a sender, sponsored organizations,
 * individual and organization clients, beneficiaries and grouped accounts.
 */
namespace DrasaVex.Client.Exchange.Excel.Common
{
  public class FatcaCommon
  {
    public const string aboutSender = "Об Отправителе";
    public const string sponsors = "Спонсируемые организации";
    public const string clientsFiz = "Клиент-физ. лицо (Individual)";
    public const string clientsYur = "Клиент-юр. лицо (Organisation)";
    public const string benefitors = "Часть III - Бенефициары";
    public const string groupedAcc = "Часть V  Сгруппированные счета";
  }
}
