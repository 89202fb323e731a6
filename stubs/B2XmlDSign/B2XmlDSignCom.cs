// Stand-in for the B2XmlDSign COM component (XML signatures with a GOST key through a crypto provider). No such
// provider is on this machine, so signing reports that it is not available and verifying finds no signature.
using System;

public class B2XmlDSignCom
{
    public const string NotAvailable = "Компонент подписи XML-документов (B2XmlDSign) не установлен на этом компьютере.";

    /// <summary>Would return the XML text signed with the certificate of the given serial number.</summary>
    public string SignXmlDocumentWithoutExtra(string xml, string certSerial)
    {
        throw new InvalidOperationException(NotAvailable);
    }

    /// <summary>Would check the XML signature of the file and give the signer's organisation; here: no signature checked.</summary>
    public bool VerifyFileXmlDSignEx(string fileName, ref string orgName, ref string code)
    {
        return false;
    }
}
