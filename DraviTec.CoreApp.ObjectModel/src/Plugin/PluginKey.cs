namespace DraviTec.CoreApp.ObjectModel.Plugin
{
    using DraviTec.CoreApp.ObjectModel.DataType;

    /// <summary>
    /// Identifies a plug-in: its name, the instrument it is for and the public token of its
    /// assembly. Two keys of the same kind with the same values name the same plug-in.
    /// </summary>
    public abstract class PluginKey
    {
        public string Name { get; set; }

        public Instrument Instrument { get; set; }

        public string PublicToken { get; set; }

        public override bool Equals(object obj)
        {
            PluginKey other = obj as PluginKey;
            return other != null
                && other.GetType() == this.GetType()
                && other.Name == this.Name
                && other.Instrument == this.Instrument
                && other.PublicToken == this.PublicToken;
        }

        public override int GetHashCode()
        {
            return (this.Name ?? string.Empty).GetHashCode() ^ this.Instrument.GetHashCode() ^ (this.PublicToken ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
