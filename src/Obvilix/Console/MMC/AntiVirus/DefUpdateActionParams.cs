using System;
using Obvilix.Console.SDK;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class DefUpdateActionParams : TaskActionParams
    {
        public DefUpdateActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public DefUpdateActionParams(DefUpdateActionParams src)
            : base((TaskActionParams)src)
        {
        }

        public override Obvilix.Console.SDK.TaskActionParams Clone()
        {
            return new DefUpdateActionParams(this);
        }
    }
}
