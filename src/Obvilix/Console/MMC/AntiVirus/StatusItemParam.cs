/*
 * Pairs an expected status value with a comparison operator.
 * TaskSynchronisationHelper.IsStatusChanged compares a workstation's current value against it: as
 * strings for Equals, and as integers for the other operators.
 */
using System;

using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    class StatusItemParam
    {   

        /// <summary>
        /// Workstation status item.
        /// </summary>
        public Object wksStatusItem { get; set; }

        /// <summary>
        /// Comparison operator.
        /// </summary>
        public OperationEnum Operator { get; set; }

        public StatusItemParam(Object i_wksStatusItem, OperationEnum i_Operator)
        {
            wksStatusItem = i_wksStatusItem;
            Operator = i_Operator;
        }
        
    }
}
