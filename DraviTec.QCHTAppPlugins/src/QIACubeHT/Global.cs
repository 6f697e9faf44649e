namespace DraviTec.QCHTAppPlugins.QIACubeHT
{
    /// <summary>
    /// Values the plug-in's settings pages share.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// The file type filter ("text|pattern") of the report template (XSLT) files.
        /// </summary>
        public const string XsltFileExtenstion = "XSLT|*.xslt";
    }
}
