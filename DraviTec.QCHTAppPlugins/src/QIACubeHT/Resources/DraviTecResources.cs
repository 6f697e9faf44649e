namespace DraviTec.Resources
{
    /// <summary>
    /// The sample status texts of a run result, which the controller maps to well legends.
    /// </summary>
    public static class SampleStatus
    {
        public const string AFFECTEDPOSITIONS = "AFFECTEDPOSITIONS";

        public const string NEGATIVE = "NEGATIVE";

        public const string VALID = "VALID";

        public const string HIGH_SVIC = "HIGH_SVIC";

        public const string POSITIVE = "POSITIVE";
    }

    /// <summary>
    /// The waste bottle texts of the home page.
    /// </summary>
    public static class HomePage
    {
        public const string REPLACE = "REPLACE";

        public const string EMPTY = "EMPTY";

        public const string UNAVAILABLE = "UNAVAILABLE";
    }

    /// <summary>
    /// The separators of a position list ("A1.A4,B2").
    /// </summary>
    public static class Seperators
    {
        public const string COMMA = ",";

        public const string PERIOD = ".";
    }
}
