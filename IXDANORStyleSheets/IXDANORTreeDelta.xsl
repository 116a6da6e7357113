<?xml version="1.0" encoding="utf-8"?>
<!-- Renders the tree delta report (result.xml) as an HTML page: its elements nested as in the report,
     each with its value and delta mark, then the Statistics and the FileNames. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="no"/>

  <xsl:template match="/">
    <html>
      <head>
        <title>Test tree delta</title>
        <style>
          .Add { color: green; }
          .Remove { color: red; text-decoration: line-through; }
          .Change { color: #b35900; font-weight: bold; }
          .Match { color: gray; }
        </style>
      </head>
      <body>
        <h1>Test tree delta</h1>
        <ul>
          <xsl:apply-templates select="rootnode/SerializeComponents/*[not(self::Statistics or self::FileNames)]"/>
        </ul>
        <h2>Statistics</h2>
        <table>
          <xsl:for-each select="rootnode/SerializeComponents/Statistics/*">
            <tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/></td></tr>
          </xsl:for-each>
        </table>
        <h2>Files</h2>
        <p>Original: <xsl:value-of select="rootnode/SerializeComponents/FileNames/BaseTree"/></p>
        <p>Updated: <xsl:value-of select="rootnode/SerializeComponents/FileNames/ModifiedTree"/></p>
      </body>
    </html>
  </xsl:template>

  <!-- An element with children: its name and mark, then its children one level deeper. -->
  <xsl:template match="*[*]">
    <li class="{@delta}">
      <b><xsl:value-of select="name()"/></b>
      <xsl:call-template name="mark"/>
      <ul><xsl:apply-templates select="*"/></ul>
    </li>
  </xsl:template>

  <!-- A value: its name, value and mark. -->
  <xsl:template match="*">
    <li class="{@delta}">
      <xsl:value-of select="name()"/>: <xsl:value-of select="normalize-space(.)"/>
      <xsl:call-template name="mark"/>
    </li>
  </xsl:template>

  <xsl:template name="mark">
    <xsl:choose>
      <xsl:when test="@delta = 'Change'"> [Change from '<xsl:value-of select="@from"/>' to '<xsl:value-of select="@to"/>']</xsl:when>
      <xsl:when test="string(@delta)"> [<xsl:value-of select="@delta"/>]</xsl:when>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
