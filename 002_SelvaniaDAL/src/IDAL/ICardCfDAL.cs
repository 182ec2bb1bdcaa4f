/*
 * Declares how a user's member-card configuration is read and written: reads return a
 * card_configuration, and writes take a Card_configurationModel and return an int.
 */
using System;
using System.Collections.Generic;
using Selvania.Model;

namespace Selvania.IDAL
{
    /// <summary>
    /// 会员卡配置
    /// </summary>
    public interface ICardCfDAL
    {
        card_configuration GetCard_Cfinfo(string User_Id);
        int Operate_Card_configuration(Card_configurationModel model);
    }
}
