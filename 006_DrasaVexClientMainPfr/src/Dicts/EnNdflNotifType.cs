/*
 * Lists notification kinds, with None plus two separate fallbacks, Undefined and Unknown.
 */
namespace DrasaVex.Client.Main.Pfr.Dicts
{
	public enum EnNdflNotifType { None, SocialNotif, PropertyNotif, AdvancesNotif, Undefined, Unknown }
}
