// Stand-in for the hidden strings the Dis editor reads by key: the resource keys of R and Module.R
// (dialog texts, the program-file filter and name marker) and the extracted message constants
// (Lang_*, Msg_*, strLog10). Each answers a placeholder made from its key; nothing is decoded.

public static partial class R
{
    public static string DispensingALERT => "#DispensingALERT";
    public static string DispensingADD_DJ => "#DispensingADD_DJ";
    public static string DispensingADD_DJ_QUESTION => "#DispensingADD_DJ_QUESTION";
    public static string DispensingADD_DJ_TEXT_1 => "#DispensingADD_DJ_TEXT_1";
    public static string DispensingADD_DJ_TEXT_2 => "#DispensingADD_DJ_TEXT_2";
    public static string DispensingADD_MC_QUESTION => "#DispensingADD_MC_QUESTION";
    public static string DispensingADD_MC_TEXT_1 => "#DispensingADD_MC_TEXT_1";
    public static string DispensingADD_MC_TEXT_2 => "#DispensingADD_MC_TEXT_2";
    public static string DispensingRRi => "#DispensingRRi";
    public static string Dispensing_fDlc07OT => "#Dispensing_fDlc07OT";
    public static string OK => "#OK";
}

public static class Module
{
    public static class R
    {
        /// <summary>Program-file dialog filter (a valid description|pattern pair): files whose name holds the marker.</summary>
        public static string DispensingNX48dNKuUm5s => "#DispensingNX48dNKuUm5s|*" + global::R.Dispensing_fDlc07OT + "*";
    }
}

/// <summary>Extracted message constants of the Dis editor.</summary>
public static class DisEditStrings
{
    public const string Lang_保存 = "#Lang_保存";
    public const string Lang_删除 = "#Lang_删除";
    public const string Lang_取消 = "#Lang_取消";
    public const string Lang_提示 = "#Lang_提示";
    public const string Lang_流水线文件工位列表_保存 = "#Lang_流水线文件工位列表_保存";
    public const string Lang_流水线文件工位列表_保存_Msg = "#Lang_流水线文件工位列表_保存_Msg";
    public const string Lang_流水线文件工位列表_保存成功_Msg = "#Lang_流水线文件工位列表_保存成功_Msg";
    public const string Lang_流水线文件工位列表_初始化_Msg = "#Lang_流水线文件工位列表_初始化_Msg";
    public const string Lang_流水线文件工位列表_批量修改完成_ = "#Lang_流水线文件工位列表_批量修改完成_";
    public const string Lang_流水线文件工位列表_批量修改成功_ = "#Lang_流水线文件工位列表_批量修改成功_";
    public const string Lang_流水线文件工位列表_确定保存该工位参数_高级参数_ = "#Lang_流水线文件工位列表_确定保存该工位参数_高级参数_";
    public const string Lang_流水线文件工位列表_确定删除该工位参数高级参数_ = "#Lang_流水线文件工位列表_确定删除该工位参数高级参数_";
    public const string Lang_确定 = "#Lang_确定";
    public const string Msg_06_操作者_05_区间_002__点击批量修改_06_操作者_05_区间_002__选项_05_区间_002_0__06_操作者_05_区间_002__修改值_05_区间_002_1_ = "#Msg_06_操作者_05_区间_002__点击批量修改_06_操作者_05_区间_002__选项_05_区间_002_0__06_操作者_05_区间_002__修改值_05_区间_002_1_";
    public const string Msg_批量修改成功_ = "#Msg_批量修改成功_";
    public const string Msg_是否确定保存数据_ = "#Msg_是否确定保存数据_";
    public const string Msg_是否确定删除该项数据_ = "#Msg_是否确定删除该项数据_";
    public const string strLog10 = "#strLog10";
}
