using System;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class ApplyAllActionParams : TaskActionParams
    {
        public ApplyAllActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public ApplyAllActionParams(ApplyAllActionParams src)
            : base((TaskActionParams)src)
        {
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new ApplyAllActionParams(this);
        }
    }
}
