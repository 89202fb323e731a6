<?xml version="1.0" encoding="utf-8"?>
<!-- Stylesheet of the licence viewer (program licences): shows the licence's fields as an HTML page. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>
  <xsl:template match="/">
    <html><head><meta http-equiv="Content-Type" content="text/html; charset=utf-8"/><title>Лицензии</title></head>
      <body>
        <h1>Лицензии</h1>
        <table border="1"><xsl:for-each select="/*/@*"><tr><td><xsl:value-of select="local-name()"/></td><td><xsl:value-of select="."/></td></tr></xsl:for-each></table>
        <xsl:for-each select="//License">
          <h2>Лицензия <xsl:value-of select="position()"/></h2>
          <table border="1"><xsl:for-each select="@*"><tr><td><xsl:value-of select="local-name()"/></td><td><xsl:value-of select="."/></td></tr></xsl:for-each></table>
        </xsl:for-each>
        <xsl:if test="not(//License)"><table border="1"><xsl:apply-templates select="/*/*" mode="tree"/></table></xsl:if>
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
