using System;
using Obvilix.Console.SDK;
using Obvilix.Console.Common;
using System.Windows.Forms;

namespace Obvilix.Console.MMC.AntiVirus
{
    [Serializable]
    class ViewLogActionParams : TaskActionParams
    {
        #region ctor & cctor

        public ViewLogActionParams(ActionId actionId)
            : base(actionId)
        {
        }

        public ViewLogActionParams(ViewLogActionParams src)
            : base(src)
        {
        }

        public override TaskActionParams Clone()
        {
            return new ViewLogActionParams(this);
        }
        #endregion ctor & cctor
    }
}
