/*
 * Resolves the agency type for a document form number through its template, with
 * StateAgencyType.NoMatter passed to Denull as the fallback for an unset ContoraType.
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Common.Dicts {
	public static class DocFormExDict {
		public static StateAgencyType GetIndDocFormContoraType(int aDocForm) {
			var templ=TemplatesDict.GetTemplateByFormNum(aDocForm);
			return templ.ContoraType.Denull(StateAgencyType.NoMatter);
		}
	}
}
