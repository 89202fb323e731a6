namespace DrasaVex.Client.Main.Pfr.Dicts
{
	internal enum EnNdflNotifType { None, SocialNotif, PropertyNotif, AdvancesNotif, Undefined, Unknown }
}
