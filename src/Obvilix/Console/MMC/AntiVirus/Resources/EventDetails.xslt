<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html"/>
<xsl:template match="/"><html><body><xsl:apply-templates select="*"/></body></html></xsl:template>
<xsl:template match="*">
<table border="1"><tr><th colspan="2"><xsl:value-of select="name()"/></th></tr>
<xsl:for-each select="@*"><tr><td><xsl:value-of select="name()"/></td><td><xsl:value-of select="."/></td></tr></xsl:for-each>
<xsl:if test="normalize-space(text())"><tr><td colspan="2"><xsl:value-of select="text()"/></td></tr></xsl:if>
</table>
<xsl:apply-templates select="*"/>
</xsl:template>
</xsl:stylesheet>
