using Selvania.Common;
using Selvania.IDAL;
using Selvania.Model;
using Selvania.Model.Map;
using System.Data.SQLite;

namespace Selvania.DAL
{
	/// <summary>
	/// 会员积分
	/// </summary>
	public partial class MemberPointRecordDAL : IMemberPointRecordDAL
	{
	}
}
