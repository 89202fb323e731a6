namespace DrasaVex.Client.Desktop
{
	partial class KELite_PFR_DC_Info
	{
	}
}
