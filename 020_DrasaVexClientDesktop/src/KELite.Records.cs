/*
 * Declares three plain value-type records nested in the partial KELite class, each only public
 * mutable fields with no behavior, so assignment copies every field.
 */
namespace DrasaVex.Client.Desktop
{
	public static partial class KELite
	{
		public struct ke_org
		{
			public string org_id;

			public string org_name;

			public string org_inn;

			public string org_kpp;
		}

		public struct ke_doc
		{
			public string doc_id;

			public string doc_type;

			public string filename;

			public string content_type;

			public string content_id;

			public string content;

			/// <summary>
			/// In a default instance both flags are false and every string field is null.
			/// </summary>
			public bool encrypted;

			public bool zipped;

			public string sig1_id;

			public string sig2_id;

			public string sig1_content;

			public string sig2_content;
		}

		public struct ke_do
		{
			public string do_id;

			public string form_shortname;

			public string do_type;

			public string do_status;

			public string do_success_state;
		}
	}
}
