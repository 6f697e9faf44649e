/*
 * Contract with two parameterless steps that configure basic and instrument environments.
 */
namespace DraviTec.CoreApp
{
    public interface IEnvironmentConfigurationProvider
    {
        void ConfigureBasicEnvironments();

        void ConfigureInstrumentEnvironments();
    }
}
