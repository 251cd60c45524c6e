/*
 * The events the profile dialogs raise (none carries data) and the advanced-options contract
 * that DlgProfileAdvancedOptions offers its owner.
 */
namespace ProfileLibraryMPL
{
    public delegate void AcceptValuesForAdvancedOptionsDelegate();
    public delegate void SaveProfileEnvironmentDelegate();
    public delegate void DisableProfilingDelegate();
    public delegate void ProflingSettingDelegate();
    public delegate void AdvancedOptionsDelegate();

    public interface IProfileAdvancedOptions
    {
        event AcceptValuesForAdvancedOptionsDelegate eAcceptValuesAdvancedOptions;
        PnlProfileOptions GetProfileOptionsTab();
        PnlProfileTableOptions GetProfileTableOptions();
        void CloseDialog();
    }
}
