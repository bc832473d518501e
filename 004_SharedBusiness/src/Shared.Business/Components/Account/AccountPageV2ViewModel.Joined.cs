/*
 * Exposes the bonus-point switch from the member card and bonus point configuration.
 */
using Shared.Business.Config;

namespace Shared.Business.Components.Account
{
    public partial class AccountPageV2ViewModel
    {
        public bool UseBonusPoint => ConfigParam.GetMemberCardAndBonusPointConfig().UseBonusPoint;
    }
}
