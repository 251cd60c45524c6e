/*
 * What a running job operation may ask of the main window: show progress and lock or unlock it.
 */
namespace DBat
{
    public interface IMainView
    {
        void UpdateProgress(int progress, string message);
        void EnableForm();
        void DisableForm();
    }
}
