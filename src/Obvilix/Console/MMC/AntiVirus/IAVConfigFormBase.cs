/*
 * Form for Anti-Virus Config base interface defination.
 * This interface exposes all the API for Anti-Virus 
 * configuration.
 */

namespace Obvilix.Console.MMC.AntiVirus
{
    /// <summary>
    /// This is the contract for a configuration page: load fills the page, validate checks it, and
    /// save writes it back. Each of these three methods reports success as a bool.
    /// </summary>
    interface IAVConfigFormBase
    {
        /*
        * \brief  Save Configuration settings.
        * 
        * This function saves all the anti-virus configuration 
        * settings.
        * 
        * @param void
        * 
        * @return true  Configuration settings successfully saved, 
        * false Otherwise.
        */
        bool SaveConfigSettings();
        /*
        * \brief  Load Configuration settings.
        * 
        * This function Loads all anti-virus configuration settings.
        * 
        * @param void
        * 
        * @return true  Configuration settings successfully loaded, 
        * false Otherwise.
        */
        bool LoadConfigSettings();


        /*
        * \brief  Validates the settings of the current form.
        * 
        * This function encapsulates all validation mechanisms.
        * It also returns true if it finds no inconsistencies.
        * 
        * @param i_bIsCancel : Should contign the button state.
        * 
        * @return true  Validation passes.
        * false Otherwise.
        */
        bool ValidatePage(bool i_bIsCancel);

        /*
        * \brief  Returns if the form is dirty.
        * 
        * This function returns true if form is dirty.
        * 
        * @param void 
        * 
        * @return true  Form is dirty
        * false Otherwise.
        */
        bool IsPageDirty
        {
            // The dirty flag can be written as well as read, so code outside the page can mark it
            // dirty or clear it.
            set;
            get;
        }
    };// interface IAVConfigFormBase
}
