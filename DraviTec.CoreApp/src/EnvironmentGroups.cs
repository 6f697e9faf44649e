/*
 * String constants naming two environment groups, standard and cycler.
 */
namespace DraviTec.CoreApp
{
    public static class EnvironmentGroups
    {
        public const string Standard = "StandardEnvironments";

        public const string Cycler = "CyclerEnvironments";
    }
}
