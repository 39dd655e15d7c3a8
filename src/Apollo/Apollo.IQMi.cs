/*
 * Declares a service that shows or hides the QMi and accepts a game engine info string.
 */
namespace Apollo
{
    public interface IQMi : IApolloServiceBase
    {
        void ShowQMi();

        void HideQMi();

		void SetGameEngineType(string gameEngineInfo);
    }
}
