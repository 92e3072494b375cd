<?xml version="1.0" encoding="utf-8"?>
<!-- The "Flagged Items" report style: the audit's flagged items, each with its auditor, flag, fields and note. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:param name="title" select="'Audit Report'" />
  <xsl:key name="entity" match="EntityBase" use="@uid" />
  <xsl:template match="/HostAudit">
    <html>
      <head>
        <title><xsl:value-of select="$title" /></title>
        <link rel="stylesheet" type="text/css" href="Resources/report.css" />
      </head>
      <body>
        <h1><xsl:value-of select="$title" /></h1>
        <p>Host <b><xsl:value-of select="@host" /></b>, audit of <xsl:value-of select="@time" /></p>
        <h2>Flagged items</h2>
        <table>
          <tr><th>Auditor</th><th>Flag</th><th>Item</th><th>Note</th></tr>
          <xsl:for-each select="AttributePackage/Attributes/Entries/DictionaryEntry[Value/AttributeItem/FlagValue]">
            <tr>
              <td><xsl:value-of select="Value/AttributeItem/Container" /></td>
              <td><xsl:value-of select="Value/AttributeItem/FlagValue" /></td>
              <td>
                <xsl:for-each select="key('entity', Key)/*">
                  <b><xsl:value-of select="local-name()" /></b>: <xsl:value-of select="." /><br />
                </xsl:for-each>
              </td>
              <td><xsl:value-of select="Value/AttributeItem/Text" /></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
