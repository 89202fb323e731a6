namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Тип сертификата
	/// </summary>
	public enum CertificateType
	{
		/// <summary>
		///свидетельство постановки на учет в налоговом органе
		/// </summary>
		InnRegCertificate = 1
	}
}
