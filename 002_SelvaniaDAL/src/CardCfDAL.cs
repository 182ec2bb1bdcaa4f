using Selvania.IDAL;
using Selvania.Model;

namespace Selvania.DAL
{
    /// <summary>
    /// 会员卡配置
    /// </summary>
    public partial class CardCfDAL : ICardCfDAL
    {
    }
}
