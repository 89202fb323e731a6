<?xml version="1.0" encoding="utf-8"?>
<!-- Stylesheet of the licence viewer (e-document exchange licence): shows the licence's fields as an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"/><title>Лицензия ЭДО</title></head>
      <body>
        <h1>Лицензия ЭДО</h1>
        <table border="1"><xsl:apply-templates select="//B2RegCards/*[local-name() != 'Signature' and local-name() != 'Signature2']" mode="tree"/></table>
        <xsl:for-each select="//B2RegCards/Signature2">
          <h2>Подпись</h2>
          <table border="1">
            <tr><td>Серийный номер</td><td><xsl:value-of select="Serial"/></td></tr>
            <tr><td>Действует с</td><td><xsl:value-of select="NotBefore"/></td></tr>
            <tr><td>Действует по</td><td><xsl:value-of select="NotAfter"/></td></tr>
            <tr><td>Владелец</td><td><xsl:for-each select="Subject/@*"><div><xsl:value-of select="local-name()"/>: <xsl:value-of select="."/></div></xsl:for-each></td></tr>
            <tr><td>Издатель</td><td><xsl:for-each select="Issuer/@*"><div><xsl:value-of select="local-name()"/>: <xsl:value-of select="."/></div></xsl:for-each></td></tr>
            <tr><td>Подписанный файл</td><td><xsl:value-of select="SignedFile"/></td></tr>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="*" mode="tree">
    <tr>
      <td><xsl:value-of select="local-name()"/></td>
      <td>
        <xsl:for-each select="@*"><div><xsl:value-of select="local-name()"/>: <xsl:value-of select="."/></div></xsl:for-each>
        <xsl:value-of select="normalize-space(text())"/>
        <xsl:if test="*"><table border="1"><xsl:apply-templates select="*" mode="tree"/></table></xsl:if>
      </td>
    </tr>
  </xsl:template>
</xsl:stylesheet>
