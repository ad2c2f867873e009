/*
 * Holds the display texts for dispensing parameters and commands as public static Message fields.
 * Each field is built once from six string literals passed to the Message constructor, which is
 * imported through the static using of IxroNix.Control.Main.Language. The class keeps no other
 * state and never chooses among the six strings. Callers read a field such as OnTimeMessage and
 * get the whole Message. Static initializers run before any field is first read, and no
 * initializer refers to another field, so entries can be added or reordered without changing any
 * text.
 */
using static IxroNix.Control.Main.Language;

namespace IxroNix.Dispensing;

public static partial class DisLanguage
{
	/// <summary>
	/// Every field has the same shape: one new Message from six strings matched by position, so a
	/// string moved to another argument shows up in another slot without any error. In this entry
	/// the first two strings write the unit with the Cyrillic letter м, while the third and fourth
	/// use a Latin m. They look alike but are different characters, so a text search for "m/min"
	/// finds only the later slots. Several other speed labels below split the same way.
	/// </summary>
	public static Message MaxSpeedMessage = new Message("最高м/min", "最高м/min", "最高m/min", "最高m/min", "MaxSpeedM м/min", "MaxSpeedM m/min");

	/// <summary>
	/// Here the unit is written "Min" with a capital M, while the entry above uses "min". Texts are
	/// stored exactly as written, and nothing here normalizes case or units.
	/// </summary>
	public static Message MoveSpeedMessage = new Message("移动速度м/Min", "移动速度м/Min", "移動速度m/Min", "移動速度m/Min", "MoveSpeedm м/Min", "MoveSpeedm m/Min");

	/// <summary>
	/// Each of the last two strings carries two unit fragments: "m/min" attached to the name and a
	/// separate "м/Min" or "m/Min" after the space. Whatever is written in a slot is the whole
	/// label for that slot.
	/// </summary>
	public static Message LineSpeedMessage = new Message("直线点胶速度越м/min", "直线点胶速度越м/min", "直線点胶速度越m/min", "直線点胶速度越m/min", "LineSpeedMm/min м/Min", "LineSpeedMm/min m/Min");

	public static Message AxixZSpeedMessage = new Message("Z轴速度м/Min", "Z轴速度м/Min", "Z軸速度m/Min", "Z軸速度m/Min", "AxixZSpeedm м/Min", "AxixZSpeedm m/Min");

	/// <summary>
	/// From here the last two strings repeat the field's own name, so those slots show an
	/// identifier such as CornerDistanceMessage rather than a phrase. Renaming the field does not
	/// change the shown text, and editing the text does not rename the field.
	/// </summary>
	public static Message CornerDistanceMessage = new Message("脉冲分割距离", "脉冲分割距离", "脉冲分割距离", "脉冲分割距离", "CornerDistanceMessage", "CornerDistanceMessage");

	public static Message DotDistanceMessage = new Message("Z轴提升中点胶速度代替距离", "Z轴提升中点胶速度代替距离", "Z轴提升中点胶速度代替距离", "Z轴提升中点胶速度代替距离", "DotDistanceMessage", "DotDistanceMessage");

	public static Message DataIntiMessage = new Message("料盘数据初始化", "料盘数据初始化", "料盘数据初始化", "料盘数据初始化", "DataIntiMessage", "DataIntiMessage");

	/// <summary>
	/// The field name and its text disagree, because the last two slots read PushAxisMessage. Code
	/// finds the entry by MoveSelectMessage, users see the strings, and neither depends on the
	/// other.
	/// </summary>
	public static Message MoveSelectMessage = new Message("じ轴类型", "じ轴类型", "じ轴类型", "じ轴类型", "PushAxisMessage", "PushAxisMessage");

	/// <summary>
	/// The first two strings read Index while the third and fourth use traditional characters.
	/// Slots in one entry need not share a script.
	/// </summary>
	public static Message SelectMessage = new Message("Index", "Index", "編號", "編號", "Index", "Index");

	public static Message _DotParameterMessage = new Message("点胶参数", "点胶参数", "點膠參數", "點膠參數", "StampingParameterMessage", "StampingParameterMessage");

	/// <summary>
	/// Labels ending in ms carry the unit only in their text. Nothing here scales or checks a
	/// value, so the unit shown must match what the code reading the parameter expects.
	/// </summary>
	public static Message OnTimeMessage = new Message("开胶时间ms", "开胶时间ms", "開胶時間ms", "開胶時間ms", "OnTimems", "OnTimems");

	public static Message OffTimeMessage = new Message("关胶时间ms", "关胶时间ms", "關胶時間ms", "關胶時間ms", "OffTimems", "OffTimems");

	public static Message DotCountMessage = new Message("点胶数量", "点胶数量", "點膠數量", "點膠數量", "Dot NM", "Dot NM");

	public static Message ON_DelayMessage = new Message("开胶延时ms", "开胶延时ms", "開胶延時ms", "開胶延時ms", "OpenDelay ms", "OpenDelay ms");

	public static Message Up_DelayMessage = new Message("提升关胶延时ms", "提升关胶延时ms", "提升关胶延時ms", "提升关胶延時ms", "RecoveryDelayms", "RecoveryDelayms");

	public static Message SlowMessage = new Message("补偿动作参数", "补偿动作参数", "補償動作參數", "補償動作參數", "MotionParameterMessage", "MotionParameterMessage");

	public static Message Slow_LMessage = new Message("减速开始侧线距离", "减速开始侧线距离", "減速開始側線距離", "減速開始側線距離", "SlowLength", "SlowLength");

	/// <summary>
	/// In this and the following entries the fifth and sixth strings are in two different
	/// languages, while the first four stay in Chinese script. The class stores them as given and
	/// applies no rule about which language sits in which slot.
	/// </summary>
	public static Message WaitPosZMessage = new Message("补偿等待Z轴坐标", "补偿等待Z轴坐标", "補償等待Z軸坐標", "補償等待Z軸坐標", "На глубину ожидания Z", "Deep Wait for Z");

	public static Message _BackParameterMessage = new Message("点胶回退参数", "点胶回退参数", "點膠回退參數", "點膠回退參數", "StampingBackParameterMessage", "StampingBackParameterMessage");

	public static Message BacktrackLengthMessage = new Message("返回路线长度", "返回路线长度", "返回路線长度", "返回路線长度", "Возврат маршрута длины", "Backtrack Route Length");

	public static Message BacktrackGapMessage = new Message("返回间歇", "返回间歇", "返回间歇", "返回间歇", "Возврат амортизатор", "Backtrack Damper");

	public static Message BacktrackSpeedMessage = new Message("返回速度м/min", "返回速度м/min", "返回速度m/min", "返回速度m/min", "Скорость возврата", "Return Speed");

	public static Message BacktrackTypeMessage = new Message("返回类型", "返回类型", "返回类型", "返回类型", "Тип возврата", "Return Type");

	/// <summary>
	/// The sixth string here matches neither the fifth's wording nor its language. Each slot is
	/// separate text, so editing one slot never updates the others.
	/// </summary>
	public static Message SpeedMessage = new Message("速度", "速度", "速度", "速度", "SPEED", "CHUYỂN ĐỘNG");

	public static Message SmoothMessage = new Message("平滑速度м/Min", "平滑速度м/Min", "平滑速度m/Min", "平滑速度m/Min", "SmoothSpeedm м/Min", "SmoothSpeedm m/Min");

	/// <summary>
	/// FMessage and RMessage use the same one-letter text in all six slots. Whichever slot is
	/// shown, the label reads F or R.
	/// </summary>
	public static Message FMessage = new Message("F", "F", "F", "F", "F", "F");

	public static Message RMessage = new Message("R", "R", "R", "R", "R", "R");

	public static Message EndDelayMessage = new Message("胶截止延时ms", "胶截止延时ms", "胶截止延时ms", "胶截止延时ms", "EndDelayms", "EndDelayms");

	public static Message DelayMessage = new Message("延迟", "延迟", "延迟", "延迟", "Delay", "Delay");

	/// <summary>
	/// The sixth string has spaces between its letters. Those spaces are part of the literal and
	/// are shown as written.
	/// </summary>
	public static Message PositionMessage = new Message("位置坐标", "位置坐标", "位置坐标", "位置坐标", "POSITION", "D I A");

	/// <summary>
	/// All six strings are identical, so this label reads the same in every slot. The wording says
	/// that a count of 0 means no passing, but that rule exists only in the text and nothing in
	/// this class enforces it.
	/// </summary>
	public static Message PassMessage = new Message("通过点数 0表示不通过", "通过点数 0表示不通过", "通过点数 0表示不通过", "通过点数 0表示不通过", "通过点数 0表示不通过", "通过点数 0表示不通过");

	public static Message CenMessage = new Message("中心", "中心", "中心", "中心", "Cen", "Cen");

	/// <summary>
	/// Only the first two strings start with four spaces. That padding is kept in the text and
	/// affects alignment wherever those strings are drawn, so trimming it changes the layout of
	/// those two slots only.
	/// </summary>
	public static Message ArcDirMessage = new Message("    方向", "    方向", "方向", "方向", "Direction", "Direction");

	public static Message ArcTypeMessage = new Message("画弧类型", "画弧类型", "画弧类型", "画弧类型", "Arc type", "Arc type");

	public static Message CircleMessage = new Message("画圆", "画圆", "画圆", "画圆", "CIRCLE", "VÒNG TRÒN");

	public static Message StartMessage = new Message("起点", "起点", "起點", "起點", "START", "START");

	public static Message EndMessage = new Message("终点", "终点", "終点", "終点", "END", "END");

	public static Message ActuateNumMessage = new Message("开始作动编号", "开始作动编号", "開始作动編號", "開始作动編號", "Start Sort No", "Start Sort No");

	public static Message ActuateValueMessage = new Message("开始作动值", "开始作动值", "開始作动值", "開始作动值", "Start Sort Value", "Start Sort Value");

	/// <summary>
	/// This entry and Extend_RMessage share "Extended value" in their last two slots, so in those
	/// slots the F and R labels read the same. Only the first four strings tell them apart.
	/// </summary>
	public static Message Extend_FMessage = new Message("多重作动F 延长值", "多重作动F 延长值", "多重作动F 延長值", "多重作动F 延長值", "Extended value", "Extended value");

	public static Message Extend_RMessage = new Message("多重作动R 延长值", "多重作动R 延长值", "多重作动R 延長值", "多重作动R 延長值", "Extended value", "Extended value");

	public static Message ShiftMessage = new Message("偏移量", "偏移量", "偏移量", "偏移量", "Offset", "Offset");

	public static Message DiameterMessage = new Message("直径", "直径", "直径", "直径", "Diameter", "Diameter");

	public static Message DepthMessage = new Message("深度", "深度", "深度", "深度", "Depth", "Depth");

	/// <summary>
	/// The fifth and sixth strings are two different Russian words, so even slots in the same
	/// script can differ in wording.
	/// </summary>
	public static Message GapMessage = new Message("间隙", "间隙", "间隙", "间隙", "Гэп", "Зазор");

	public static Message ReferenceMessage = new Message("计算参考值", "计算参考值", "計算参考值", "計算参考值", "Расчет эталонного значения", "Calculate Reference Value");

	public static Message NumMessage = new Message("Num", "Num", "Num", "Num", "Num", "Num");

	public static Message LineCountMessage = new Message("线性数", "线性数", "线性數", "线性數", "LineCount", "LineCount");

	public static Message ModeMessage = new Message("模式", "模式", "模式", "模式", "MODE", "MODE");

	public static Message ParameterMessage = new Message("参数", "参数", "参数", "参数", "PARA", "PARA");

	/// <summary>
	/// CountMessage and SaveCountMessage hold identical strings but are built separately, so
	/// changing one entry's text leaves the other as it was. EnablesMessage and EnableMessage, and
	/// TrigValueMessage and ValueMessage, are identical pairs of the same kind.
	/// </summary>
	public static Message CountMessage = new Message("Count", "Count", "Count", "Count", "Count", "Count");

	public static Message StateMessage = new Message("状态", "状态", "状态", "状态", "Conditions", "Conditions");

	public static Message AxisNumMessage = new Message("轴编号", "轴编号", "轴编号", "轴编号", "Axis No", "Axis No");

	public static Message ItemTypeMessage = new Message("项目类型", "项目类型", "项目类型", "项目类型", "Item Type", "Item Type");

	/// <summary>
	/// TrigModeMessage shares its first four strings with ModeMessage but differs in the last two.
	/// The two are therefore not interchangeable wherever those slots are shown.
	/// </summary>
	public static Message TrigModeMessage = new Message("模式", "模式", "模式", "模式", "MODEMode", "Chế độ");

	public static Message TrigValueMessage = new Message("目标值", "目标值", "目标值", "目标值", "Fnal", "Fnal");

	public static Message DistanceMessage = new Message("距离", "距离", "距离", "距离", "Distance", "Distance");

	public static Message AxisModeMessage = new Message("轴模式", "轴模式", "轴模式", "轴模式", "轴モード", "AXIS");

	public static Message PositionDistanceMessage = new Message("位置 / 距离", "位置 / 距离", "位置 / 距离", "位置 / 距离", "POSITION / DISTANCE", "POSITION / DISTANCE");

	public static Message WaitStopMessage = new Message("等待停止", "等待停止", "等待停止", "等待停止", "Wait for Stop", "Wait for Stop");

	public static Message T_NumMessage = new Message("T - Num", "T - Num", "T - Num", "T - Num", "T - Num", "T - Num");

	public static Message FindCountMessage = new Message("检测数量", "检测数量", "检测数量", "检测数量", "Number of detections", "Number of detections");

	public static Message IsBowShapeMessage = new Message("是否为弓形", "是否为弓形", "是否为弓形", "是否为弓形", "Whether it is a bow shape", "Whether it is a bow shape");

	public static Message SaveModeMessage = new Message("保存模式", "保存模式", "保存模式", "保存模式", "Save Mode", "Save Mode");

	public static Message SavePosMessage = new Message("保存位置", "保存位置", "保存位置", "保存位置", "Save Position", "Save Position");

	public static Message SaveCountMessage = new Message("Count", "Count", "Count", "Count", "Count", "Count");

	/// <summary>
	/// All six strings here are in Chinese script, including the last two. Callers that show the
	/// later slots get this Chinese text, not a translation.
	/// </summary>
	public static Message NG_GotoMessage = new Message("NG时的Goto编号", "NG时的Goto编号", "NG時的Goto编号", "NG時的Goto编号", "NG时的Goto编号", "NG时的Goto编号");

	public static Message OffsetEnableMessage = new Message("偏置", "偏置", "偏置", "偏置", "OFFSET", "OFFSET");

	public static Message FollowMessage = new Message("跟踪", "跟踪", "跟踪", "跟踪", "Следуют", "Следуют");

	public static Message FollowArrayMessage = new Message("跟随数组", "跟随数组", "跟随数组", "跟随数组", "Follow array", "Follow array");

	public static Message SortModeMessage = new Message("作动模式", "作动模式", "作動模式", "作動模式", "作動モード", "SortMode");

	public static Message LineSpacingMessage = new Message("间隔线性距离", "间隔线性距离", "間隔線性距離", "間隔線性距離", "LinearInterval", "LinearInterval");

	public static Message ExtendMessage = new Message("延长", "延长", "延長", "延長", "延長", "延長");

	public static Message DataMessage = new Message("数据", "数据", "数据", "数据", "Data", "Data");

	public static Message ToleranceMessage = new Message("偏差", "偏差", "偏差", "偏差", "容差", "容差");

	public static Message EnablesMessage = new Message("启用", "启用", "启用", "启用", "Enable", "Enable");

	/// <summary>
	/// Here the first string differs from the second, unlike most entries, where the first two
	/// match. The two slots are independent and can show different text.
	/// </summary>
	public static Message OffsetMessage = new Message("偏差", "偏置", "偏置", "偏置", "OFFSET", "OFFSET");

	/// <summary>
	/// The fifth string is in Korean script and the sixth in English. This is another entry where
	/// slot content follows no single pattern.
	/// </summary>
	public static Message Z_OffsetMessage = new Message("Z轴补偿", "Z轴补偿", "Z軸補償", "Z軸補償", "Z축보정", "Z-axis compensation");

	public static Message FirstDelayMessage = new Message("切入开启延时1ms", "切入开启延时1ms", "切入開啓延時1ms", "切入開啓延時1ms", "First point delay paste 1", "First point delay paste 1");

	public static Message VisionIntMessage = new Message("视觉系统初始化画面", "视觉系统初始化画面", "視覺系统初始化畫面", "視覺系统初始化畫面", "Vision system initialization", "Vision system initialization");

	public static Message AltimetryIntMessage = new Message("高度初始化", "高度初始化", "高度初始化", "高度初始化", "Altitude initialization", "Altitude initialization");

	public static Message VisionCalIntMessage = new Message("视觉系统坐标初始化向导", "视觉系统坐标初始化向导", "视觉系统坐標初始化向導", "视觉系统坐標初始化向導", "Vision system coordinate initialization wizard", "Vision system coordinate initialization wizard");

	public static Message AltimetryCalIntMessage = new Message("高度补偿初始化向导", "高度补偿初始化向导", "高度补偿初始化向导", "高度补偿初始化向导", "Height compensation initialization wizard", "Height compensation initialization wizard");

	public static Message FollowNumMessage = new Message("Follow - Num", "Follow - Num", "Follow - Num", "Follow - Num", "Following - Num", "Following - Num");

	public static Message GotoMessage = new Message("去向", "去向", "去向", "去向", "Go", "Go");

	public static Message ToMessage = new Message("到", "到", "到", "到", "To", "To");

	public static Message EnableMessage = new Message("启用", "启用", "启用", "启用", "Enable", "Enable");

	public static Message PresetMessage = new Message("预设值", "预设值", "预设值", "预设值", "PreValue", "PreValue");

	public static Message AddOffsetMessage = new Message("加算偏差", "加算偏差", "加算偏差", "加算偏差", "ADD OFFSET", "ADD OFFSET");

	public static Message IntervalMessage = new Message("间隔", "间隔", "间隔", "间隔", "间隔", "间隔");

	/// <summary>
	/// The sixth string ends in Đ while the others end in D. The two letters are different
	/// characters, so a match against the other slots' text fails for this one.
	/// </summary>
	public static Message DisAngleMessage = new Message("角度 D", "角度 D", "角度 D", "角度 D", "角度 D", "角度 Đ");

	public static Message ValveDelayMessage = new Message("阀门延迟", "阀门延迟", "阀门延迟", "阀门延迟", "ValveDelay", "ValveDelay");

	public static Message StartDelayMessage = new Message("起点延迟", "起点延迟", "起点延迟", "起点延迟", "StartDelay", "StartDelay");

	public static Message OnExtendsMessage = new Message("开胶延长量", "开胶延长量", "開膠延長量", "開膠延長量", "OnExtends", "OnExtends");

	public static Message OffExtendsMessage = new Message("关胶延长量", "关胶延长量", "關膠延長量", "關膠延長量", "OffExtends", "OffExtends");

	/// <summary>
	/// The first four strings are identical, and only the last two are in Russian.
	/// </summary>
	public static Message LiftDelayMessage = new Message("提升延时", "提升延时", "提升延时", "提升延时", "Перерыв в работе", "Перерыв в работе");

	public static Message ForwardLengthMessage = new Message("去程提升突起线长", "去程提升突起线长", "去程提升突起線长", "去程提升突起線长", "Go process raises the boss line", "Go process raises the boss line");

	public static Message ForwardLiftMessage = new Message("去程提升突起量", "去程提升突起量", "去程提升突起量", "去程提升突起量", "Amount of projections for the round trip", "Amount of projections for the round trip");

	public static Message LightSelectMessage = new Message("照明选择", "照明选择", "照明选择", "照明选择", "Illumination selection", "Illumination selection");

	public static Message WaitDelayMessage = new Message("等待延迟", "等待延迟", "等待延迟", "等待延迟", "Wait for delay", "Wait for delay");

	public static Message OnAngleMessage = new Message("On角度", "On角度", "On角度", "On角度", "On Angle", "On Angle");

	public static Message OffAngleMessage = new Message("Off角度", "Off角度", "Off角度", "Off角度", "Off Angle", "Off Angle");

	public static Message AngleMessage = new Message("角度", "角度", "角度", "角度", "角度", "角度");

	public static Message MinCrossMessage = new Message("开始 - 结束 最小间歇", "开始 - 结束 最小间歇", "开始 - 结束 最小间歇", "开始 - 结束 最小间歇", "开始 - 结束 最小间歇", "开始 - 结束 最小间歇");

	public static Message LeadMessage = new Message("Lead", "Lead", "Lead", "Lead", "Lead", "Lead");

	public static Message StartDistanceMessage = new Message("起点提升间距离", "起点提升间距离", "起点提升间距离", "起点提升间距离", "Distance between starting point and lifting", "Distance between starting point and lifting");

	public static Message LiftDistanceMessage = new Message("提升突起线长", "提升突起线长", "提升突起线长", "提升突起线长", "升起突起线长", "升起突起线长");

	/// <summary>
	/// FwdLengthMessage and BackLengthMessage show the same text in their last two slots, as do
	/// FwdHeightMessage and BackHeightMessage. In those slots the forward and return labels read
	/// alike, while ForwardLengthMessage uses different wording.
	/// </summary>
	public static Message FwdLengthMessage = new Message("往路提升突起线长", "往路提升突起线长", "往路提升突起線长", "往路提升突起線长", "Return process raises the boss line", "Return process raises the boss line");

	public static Message FwdHeightMessage = new Message("往路提升突起量", "往路提升突起量", "往路提升突起量", "往路提升突起量", "Increase in return process protrusion", "Increase in return process protrusion");

	public static Message FwdSpeedMessage = new Message("往路提升速度", "往路提升速度", "往路提升速度", "往路提升速度", "往路提升速度", "往路提升速度");

	public static Message BackLengthMessage = new Message("复路提升突起线长", "复路提升突起线长", "复路提升突起線长", "复路提升突起線长", "Return process raises the boss line", "Return process raises the boss line");

	public static Message BackHeightMessage = new Message("复路提升突起量", "复路提升突起量", "复路提升突起量", "复路提升突起量", "Increase in return process protrusion", "Increase in return process protrusion");

	public static Message BackSpeedMessage = new Message("复路提升速度", "复路提升速度", "复路提升速度", "复路提升速度", "Rise in process speed", "Rise in process speed");

	public static Message RangeMessage = new Message("范围", "范围", "范围", "范围", "Range", "Range");

	public static Message MaxDiffMessage = new Message("最大偏差", "最大偏差", "最大偏差", "最大偏差", "Max Diff", "Max Diff");

	public static Message OffsetZMessage = new Message("Z轴偏差", "Z轴偏差", "Z轴偏差", "Z轴偏差", "OFFSET Z", "OFFSET Z");

	public static Message ResolutionMessage = new Message("分辨率", "分辨率", "分辨率", "分辨率", "Resolution", "Resolution");

	public static Message WidthMessage = new Message("宽度", "宽度", "宽度", "宽度", "Width", "Width");

	public static Message FlatnessMessage = new Message("平坦度", "平坦度", "平坦度", "平坦度", "Flatness", "Flatness");

	/// <summary>
	/// ValueMessage repeats all six of TrigValueMessage's strings exactly, including Fnal in the
	/// last two slots, which is shown as written.
	/// </summary>
	public static Message ValueMessage = new Message("目标值", "目标值", "目标值", "目标值", "Fnal", "Fnal");

	public static Message DistMessage = new Message("距离", "距离", "距离", "距离", "Dist", "Dist");

	public static Message LeadOffsetMessage = new Message("LeadOffset", "LeadOffset", "LeadOffset", "LeadOffset", "LeadOffset", "LeadOffset");

	/// <summary>
	/// This is the last entry. New labels can go anywhere in the class, because no initializer
	/// reads another field and the declaration order affects no value.
	/// </summary>
	public static Message LengthMessage = new Message("长度", "长度", "长度", "长度", "Length", "Length");
}
