namespace DrasaVex.Domain.Enums
{
	/// <summary>
	/// Тип сертификата
	/// </summary>
	public enum CertificateGroup
	{
		/// <summary>
		/// Свидетельство постановки на учет в налоговом органе
		/// </summary>
		InnRegCertificate = 1,
		/// <summary>
		/// Диплом аудитора/бухгалтера
		/// </summary>
		ProfessionalAccountantCertificate = 2,
		/// <summary>
		/// Документ удостоверяющий личность
		/// </summary>
		IdentityDocument = 3,
		/// <summary>
		/// Документ
		/// </summary>
		UnspecifiedDocument = 4
	}
}
