/*
 * Reads parts of X.509 certificates. Distinguished names such as a subject or issuer are split at
 * commas and '=' into label and value text, and common attribute keys are replaced by fixed
 * Russian labels. Key-usage flags become a Russian description, and the current user's personal
 * store is filtered to the certificates valid now. The three name parsers swallow exceptions and
 * return what they built before the failure. ReconfigXML uses ParsStringToList for the Subject and
 * Issuer attributes.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LicenceViewer
{
    public class X509CertHelper
    {

        /// <summary>
        /// Mutable key and value holder. Lists of these keep name parts in their order and allow
        /// repeated keys.
        /// </summary>
        public class KVPair<K, V>
        {
            public K key;
            public V value;

        }

        public static string GetSubjectProp(X509Certificate2 cert, string propName)
        {
            string result = string.Empty;
            try
            {
                string[] pss = cert.Subject.Split(',');
                if (pss.Length>0)
                {
                    // Matches the whole key before '=', so asking for "O" does not match an "OU="
                    // entry.
                    string prop = pss.FirstOrDefault(p => p.Split('=')[0].Trim() == propName);
                    if (prop != null)
                    {
                        string[] props = prop.Split('=');
                        if (props.Length > 0)
                        {
                            // Takes the text after the first '=', so "CN=Test" gives "Test". The
                            // key match is case-sensitive and the value is not trimmed. When no
                            // entry matches, or anything throws, the result stays empty.
                            string val = props[1];
                            result = val;
                        }
                    }
                }

            }
            catch (Exception)
            {

            }
            return result;
        }
        
        /// <summary>
        /// Formats a distinguished name as indented lines of the form "   label: value\n", one for
        /// each comma-separated part that contains '='. Parts without '=' are dropped. Unknown keys
        /// keep their own spelling with spaces removed.
        /// </summary>
        public static string ParseString(string prop)
        {
            StringBuilder ret = new StringBuilder();
            try
            {
                // A null prop throws inside the try, so the result is an empty string.
                string[] props = prop.Split(',');
                foreach (var s in props)
                {
                    string[] subj = s.Split('=');
                    if (subj.Length > 1)
                    {
                        string key = subj[0].Trim().Replace(" ", "");
                        // Keys are compared case-insensitively. CN and G both become the same
                        // label.
                        switch (key.ToUpper())
                        {
                            case "CN":
                                key = "Имя";
                                break;
                            case "O":
                                key = "Организация";
                                break;
                            case "C":
                                key = "Страна";
                                break;
                            case "S":
                                key = "Регион";
                                break;
                            case "L":
                                key = "МестоРасположения";
                                break;
                            case "T":
                                key = "Должность";
                                break;
                            case "STREET":
                                key = "Адрес";
                                break;
                            case "E":
                                key = "ЭлектроннаяПочта";
                                break;
                            case "SN":
                                key = "Фамилия";
                                break;
                            case "G":
                                key = "Имя";
                                break;
                            case "OU":
                                key = "Подразделение";
                                break;
                        }

                        // Leading quotes are stripped and doubled quotes collapsed. For the part
                        // O="A ""B""", the value becomes A "B".
                        string value = subj[1].TrimStart('"').Replace("\"\"\"", "\"").Replace("\"\"", "\"");
                        ret.AppendFormat("   {0}: {1}\n", key, value);

                    }
                }
            }
            catch (Exception)
            {

            }
            return ret.ToString();
        }

        /// <summary>
        /// Splits a name into the same labels and values as ParseString, but returns them as an
        /// ordered list. A part without '=' is appended to the previous value with ", " between
        /// them, which rejoins a value that the comma split cut apart.
        /// </summary>
        public static List<KVPair<string, string>> ParsStringToList(string str)
        {
            List<KVPair<string, string>> ret = new List<KVPair<string, string>>();
            try
            {
                string[] props = str.Split(',');
                foreach (var s in props)
                {
                    string[] subj = s.Split('=');
                    if (subj.Length > 1)
                    {
                        string key = subj[0].Trim().Replace(" ", "");
                        switch (key.ToUpper())
                        {
                            case "CN":
                                key = "Имя";
                                break;
                            case "O":
                                key = "Организация";
                                break;
                            case "C":
                                key = "Страна";
                                break;
                            case "S":
                                key = "Регион";
                                break;
                            case "L":
                                key = "МестоРасположения";
                                break;
                            case "T":
                                key = "Должность";
                                break;
                            case "STREET":
                                key = "Адрес";
                                break;
                            case "E":
                                key = "ЭлектроннаяПочта";
                                break;
                            case "SN":
                                key = "Фамилия";
                                break;
                            case "G":
                                key = "Имя";
                                break;
                            case "OU":
                                key = "Подразделение";
                                break;
                        }

                        string value = subj[1].TrimStart('"').Replace("\"\"\"", "\"").Replace("\"\"", "\"");

                        ret.Add(new KVPair<string, string>() { key = key, value = value });

                    }

                    else
                    {
                        // Example: CN=Test, O="Alpha, Beta" splits into CN=Test, O="Alpha and
                        // Beta". The last part has no '=', so the O value becomes Alpha, then ",
                        // ", then that raw, untrimmed fragment. A fragment that comes before any
                        // pair is dropped.
                        if (ret.Count > 0)
                        {
                            var last = ret.Last();

                            ret[ret.Count - 1] =
                                new KVPair<string, string>() { key = last.key, value = (last.value += ", " + subj[0]) };

                        }


                    }
                }
            }
            catch (Exception)
            {

            }
            return ret;
        }

        /// <summary>
        /// Tests each flag in a fixed order and joins the matching descriptions with ", ".
        /// DigitalSignature plus KeyEncipherment yields the first and third texts joined by a
        /// comma, and no flags gives an empty string.
        /// </summary>
        public static string GetKeyUsageDescription(X509KeyUsageFlags kuf)
        {
            string ret = string.Empty;
            
            if ((kuf & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";
                ret += "Цифровая подпись";
            }
            if ((kuf & X509KeyUsageFlags.NonRepudiation) == X509KeyUsageFlags.NonRepudiation)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Неотрекаемость (проверка подлинности)";
            }
            if ((kuf & X509KeyUsageFlags.KeyEncipherment) == X509KeyUsageFlags.KeyEncipherment)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Шифрование ключей";
            }
            if ((kuf & X509KeyUsageFlags.DataEncipherment) == X509KeyUsageFlags.DataEncipherment)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Шифрование данных";
            }
            if ((kuf & X509KeyUsageFlags.EncipherOnly) == X509KeyUsageFlags.EncipherOnly)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Только шифрование";
            }
            if ((kuf & X509KeyUsageFlags.CrlSign) == X509KeyUsageFlags.CrlSign)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Подписание списка отзыва сертификатов";
            }
            if ((kuf & X509KeyUsageFlags.KeyCertSign) == X509KeyUsageFlags.KeyCertSign)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Подписание сертификатов";
            }
            if ((kuf & X509KeyUsageFlags.KeyAgreement) == X509KeyUsageFlags.KeyAgreement)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Согласование ключа";
            }
            if ((kuf & X509KeyUsageFlags.DecipherOnly) == X509KeyUsageFlags.DecipherOnly)
            {
                if (!string.IsNullOrEmpty(ret))
                    ret += ", ";

                ret += "Расшифровка";
            }
            return ret;
        }

        public static X509Certificate2Collection GetMyActualCertificates()
        {

            // With only a store name given, the store is the current user's. It is opened
            // read-only, so nothing in it changes.
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection certCollection = new X509Certificate2Collection();

            foreach (X509Certificate2 c in store.Certificates)
            {
                // Keeps each certificate whose validity window contains the present local time,
                // with both ends inclusive. If none qualifies, the collection is empty.
                if (c.NotBefore <= DateTime.Now && DateTime.Now <= c.NotAfter)
                {
                    certCollection.Add(c);
                }
            }
            store.Close();
            return certCollection;
        }


    }
}
