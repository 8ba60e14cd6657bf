<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html"/>
<xsl:template match="/*">
<html><body><table>
<tr><th><xsl:value-of select="LRiskName"/></th><td><xsl:value-of select="TNAME"/></td></tr>
<tr><th><xsl:value-of select="LSource"/></th><td><xsl:value-of select="SOURCE"/></td></tr>
<tr><th><xsl:value-of select="LQuarantineDatetime"/></th><td><xsl:value-of select="DT"/></td></tr>
<tr><th><xsl:value-of select="LRiskLevel"/></th><td><xsl:value-of select="LThreatSeverity"/></td></tr>
<tr><th><xsl:value-of select="LRiskCategory"/></th><td><xsl:value-of select="CATEGORY"/></td></tr>
<tr><th><xsl:value-of select="LDescription"/></th><td><xsl:value-of select="DESCRIPTION"/></td></tr>
<tr><th><xsl:value-of select="LAdvice"/></th><td><xsl:value-of select="ADVICE"/></td></tr>
</table></body></html>
</xsl:template>
</xsl:stylesheet>
