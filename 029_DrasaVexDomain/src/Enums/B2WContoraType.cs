/*
 * Kinds coded 1 to 8 and 20; no member is zero, so the default value has no name.
 */
namespace DrasaVex.Domain.Enums
{
	public enum B2WContoraType
	{
		Imns = 1,
		Pfr = 2,
		RosStat = 3, // 3] 09.11.2016 Росстат
		Fss = 4,
		Alcohol = 5, // 1] 04.06.2016
		RosTech = 6, // 2] 05.03.2017
		Registar = 7, // 5] 28.07.2017
		HuntHub = 8, // 6] 14.08.2017
		FSSRAseson = 20,
	}
}
