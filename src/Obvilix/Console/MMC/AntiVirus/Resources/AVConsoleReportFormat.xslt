<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
<xsl:output method="html"/>
<xsl:template match="/reportXml">
<html><head><title><xsl:value-of select="@title"/></title></head><body>
<h1><xsl:value-of select="reportTitle"/></h1>
<h2><xsl:value-of select="reportSubTitle"/></h2>
<h3><xsl:value-of select="reportSummary/SummaryTitle"/></h3>
<table border="1"><xsl:for-each select="reportSummary/SummaryInfo/SummaryDesc"><tr><th><xsl:value-of select="tagLabel"/></th><td><xsl:value-of select="Value"/></td></tr></xsl:for-each></table>
<xsl:apply-templates select="*[not(self::reportTitle or self::reportSubTitle or self::reportPrint or self::reportSummary)]"/>
</body></html>
</xsl:template>
<xsl:template match="*"><div><xsl:apply-templates select="*"/></div></xsl:template>
<xsl:template match="*[not(*)]"><xsl:value-of select="."/><xsl:text> </xsl:text></xsl:template>
<xsl:template match="WksReportHeaderInfo"/>
<xsl:template match="*[item]">
<div><xsl:apply-templates select="*[not(self::item)]"/></div>
<table border="1"><tr><xsl:for-each select="(ancestor-or-self::*/WksReportHeaderInfo)[last()]/*[starts-with(name(),'colHeader')]"><th><xsl:value-of select="."/></th></xsl:for-each></tr>
<xsl:for-each select="item"><tr><xsl:for-each select="*"><td><xsl:value-of select="."/></td></xsl:for-each></tr></xsl:for-each></table>
</xsl:template>
</xsl:stylesheet>
