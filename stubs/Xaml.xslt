<?xml version="1.0" encoding="utf-8"?>
<!-- Stand-in for the phone SDK's XAML code generator: turns a XAML file into its partial class. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml">
  <xsl:output method="text"/>
  <xsl:param name="uri"/>

  <xsl:template match="/*">
    <xsl:text>// Generated from a XAML file at build time.&#10;namespace </xsl:text>
    <xsl:value-of select="substring-before(@x:Class, '.')"/>
    <xsl:text>&#10;{&#10;    public partial class </xsl:text>
    <xsl:value-of select="substring-after(@x:Class, '.')"/>
    <xsl:text>&#10;    {&#10;</xsl:text>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:text>        internal global::</xsl:text>
      <xsl:call-template name="type"/>
      <xsl:value-of select="concat(' ', @x:Name, ';&#10;')"/>
    </xsl:for-each>
    <xsl:text>&#10;        public void InitializeComponent()&#10;        {&#10;</xsl:text>
    <xsl:value-of select="concat('            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(&quot;', $uri, '&quot;, global::System.UriKind.Relative));&#10;')"/>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('            ', @x:Name, ' = (global::')"/>
      <xsl:call-template name="type"/>
      <xsl:value-of select="concat(')FindName(&quot;', @x:Name, '&quot;);&#10;')"/>
    </xsl:for-each>
    <xsl:text>        }&#10;    }&#10;}&#10;</xsl:text>
  </xsl:template>

  <!-- An element's type: the namespace that its clr-namespace names, else System.Windows.Controls. -->
  <xsl:template name="type">
    <xsl:choose>
      <xsl:when test="starts-with(namespace-uri(), 'clr-namespace:')">
        <xsl:value-of select="substring-before(substring-after(namespace-uri(), 'clr-namespace:'), ';')"/>
      </xsl:when>
      <xsl:otherwise>System.Windows.Controls</xsl:otherwise>
    </xsl:choose>
    <xsl:value-of select="concat('.', local-name())"/>
  </xsl:template>
</xsl:stylesheet>
