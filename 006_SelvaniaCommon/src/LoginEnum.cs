namespace Selvania.Common
{
    /// <summary>
    /// 登录返回码 (与 Selvania.Model.PublicEnum.Login 相同)
    /// </summary>
    public enum LoginEnum
    {
        登录失败 = Selvania.Model.PublicEnum.Login.登录失败,
        密码错误 = Selvania.Model.PublicEnum.Login.密码错误,
        登录帐号错误 = Selvania.Model.PublicEnum.Login.登录帐号错误,
        令牌失效 = Selvania.Model.PublicEnum.Login.令牌失效,
        会员登录成功 = Selvania.Model.PublicEnum.Login.会员登录成功,
        数据完整性检查不通过 = Selvania.Model.PublicEnum.Login.数据完整性检查不通过,
        签名时间戳失效 = Selvania.Model.PublicEnum.Login.签名时间戳失效,
        该用户长时间没有登录让用户重新登录 = Selvania.Model.PublicEnum.Login.该用户长时间没有登录让用户重新登录,
        游客登录成功 = Selvania.Model.PublicEnum.Login.游客登录成功,
        游客无操作权限 = Selvania.Model.PublicEnum.Login.游客无操作权限,
        获取新Token成功 = Selvania.Model.PublicEnum.Login.获取新Token成功,
        检查用户的Token有效性时异常 = Selvania.Model.PublicEnum.Login.检查用户的Token有效性时异常,
    }
}
