/*
 * Builds the SQL text that moves one member to a different level according to their points,
 * leaving execution to the caller. The single static method returns an empty string unless both
 * ids are non-blank and rankPromotionIsON is true. availableIntegralSwitch picks the points column
 * read from V_UserList: sv_mw_availablepoint when true, sv_mw_sumpoint otherwise. rankDemotion
 * decides whether only the upgrade statement is produced or an extra statement follows it that can
 * also assign a lower level.
 */
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Selvania.DAL
{
    /// <summary>
    /// Stateless helper whose only member is a static method.
    /// </summary>
    public class PointChangeHelper
    {

        /// <summary>
        /// Returns one or two semicolon-terminated UPDATE statements against sv_memberregister for
        /// the given member, each scoped to levels of the given user with sv_is_active = false;
        /// rankPromotionIsON defaults to false, so callers omitting it always get an empty string.
        /// </summary>
        public static string PointChange(string member_id, string user_id, bool rankDemotion, bool availableIntegralSwitch, bool rankPromotionIsON = false)
        {
            // Stays empty when the guard below fails, so callers must treat an empty result as
            // nothing to execute.
            string sql = "";
            //是否有效用户
            if (!String.IsNullOrWhiteSpace(member_id) && !String.IsNullOrWhiteSpace(user_id) && rankPromotionIsON)
            {
                // Doubling single quotes keeps each id inside its quoted literal when it is
                // concatenated into the statements below.
                member_id = member_id.Replace("'", "''");
                // Done after the blank checks, so a blank id never reaches the SQL text.
                user_id = user_id.Replace("'", "''");
                //零售并且开启按照有效积分等级切换
                if (availableIntegralSwitch)
                {
                    //是否升级或保留
                    if (!rankDemotion)
                    {
                        // Sets the level to the MAX memberlevel_id among levels whose
                        // sv_ml_initpoint is at or below the member's available points, and only
                        // when at least one such level exists; otherwise the row is untouched.
                        // Example: ids 1, 2, 3 with init points 0, 500, 1000 and 700 points gives
                        // ids 1 and 2, so level 2.
                        sql = "UPDATE sv_memberregister " +
                            "set memberlevel_id = (select MAX(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            "(select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= (select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;";
                    }
                    else//是否降级或保留
                    {
                        // The first statement matches the upgrade case; the second runs only when
                        // no level has sv_ml_initpoint at or below the points, and then takes the
                        // MIN memberlevel_id whose sv_ml_endpoint is at or above them. Example:
                        // ids 2 and 3 with init 100 and 500, ends 499 and 999, and 50 points: the
                        // first updates nothing and the second picks level 2.
                        sql = "UPDATE sv_memberregister " +
                            "set memberlevel_id = (select MAX(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            "(select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            " (select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;" +
                            " UPDATE sv_memberregister " +
                            "set memberlevel_id = (select min(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_endpoint >= " +
                            " (select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and" +
                            "(select count(memberlevel_id) from public.sv_memberlevel" +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= (select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )=0" +
                            " and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_endpoint >= (select sv_mw_availablepoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;";
                    }
                }
                else//批发 or 零售并且按照总积分等级切换
                {
                    //是否升级或保留
                    if (!rankDemotion)
                    {
                        // Same upgrade rule as the available-points branch, compared against
                        // sv_mw_sumpoint instead.
                        sql = "UPDATE sv_memberregister " +
                            "set memberlevel_id = (select MAX(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            "(select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= (select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;";
                    }
                    else//是否降级或保留
                    {
                        // Same two-statement rule compared against sv_mw_sumpoint; the count
                        // checks are complementary on sv_ml_initpoint, so within one pass only one
                        // of the two statements can match.
                        sql = "UPDATE sv_memberregister " +
                            "set memberlevel_id = (select MAX(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            "(select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= " +
                            " (select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;" +
                            " UPDATE sv_memberregister " +
                            "set memberlevel_id = (select min(memberlevel_id) " +
                            "from public.sv_memberlevel where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_endpoint >= " +
                            " (select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') ) " +
                            " where member_id = '" + member_id + "' and" +
                            "(select count(memberlevel_id) from public.sv_memberlevel" +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_initpoint <= (select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )=0" +
                            " and (select count(*) from public.sv_memberlevel " +
                            " where user_id in('" + user_id + "') and sv_is_active = false and sv_ml_endpoint >= (select sv_mw_sumpoint from V_UserList where user_id = '" + user_id + "' and member_id = '" + member_id + "') )>0;";
                    }
                }

            }
            // Either empty or the full statement text for one member; nothing here runs it against
            // the database.
            return sql;
        }
    }
}
