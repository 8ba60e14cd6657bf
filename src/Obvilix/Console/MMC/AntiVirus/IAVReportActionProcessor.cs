/*
 * Anti virus report action processor interface.
 */

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    /* \brief This interface exports APIs which creates Anti-Virus 
     * report action processors.
    */
    interface IAVReportActionProcessor
    {
        /*
         * \brief This function returns reporting action processor.
         * 
         * This function takes console, action, network communicator
         * and product info and creats the reporting action processor.
         * 
         * @param console :- Console interface which exports Coreserver APIs.
         * @param action :- Action ID of report.
         * @param netComm :- Network communicator.
         * @param pi :- Product info.
         * 
         * @return Report action processor.
         */
        ActionProcessor Create(ICoreServer console, ActionId action,
            INetworkCommunication netComm, ProductInfo pi);

        /*
         * \brief This function returns reporting action processor.
         * 
         * This function takes console and action and creats the reporting action processor.
         * 
         * @param console :- Console interface which exports Coreserver APIs.
         * @param action :- Action ID of report.
         * 
         * @return Report action processor.
         */
        ActionProcessor CreateReport(ICoreConsole console, ActionId action);

        /*
         * \brief This function returns reporting action processor.
         * 
         * This function takes multiclient and action and creats the reporting action processor.
         * 
         * @param multiClient :- Console interface which exports multiclient APIs.
         * @param action :- Action ID of report.
         * 
         * @return Report action processor.
         */
        ActionProcessor CreateReport(ICoreConsoleMultiServer multiClient, ActionId action);

        /*
         * \brief This function returns the task action params.
         * 
         * @param void.
         * 
         * @return Task Action Params..
         */
        TaskActionParams GetActionParams();
    }
}
