using static IxroNix.Control.Main.Language;

namespace IxroNix.Dispensing;

public static partial class DisLanguage
{
	/// <summary>
	/// These two keys come from nameof. Renaming either field changes the text passed to Message,
	/// not just the field name.
	/// </summary>
	public static Message GT0Message = new Message(nameof(GT0Message));

	/// <summary>
	/// The Message fields here are not readonly, so other code can replace them at run time. The
	/// HiddenText fields below cannot be reassigned once the type is initialised.
	/// </summary>
	public static Message DispensingCommandMessage = new Message(nameof(DispensingCommandMessage));

	// 程序头与提示的隐藏文本（按键名取占位，见 stubs/HiddenStrings）
	public static readonly HiddenText ArrayNumberCannotBeRegisteredAfter = new HiddenText(nameof(ArrayNumberCannotBeRegisteredAfter));
	/// <summary>
	/// Each HiddenText key is its own field name. C# allows only one member per name in a type,
	/// counted across all partial parts, so no two keys in DisLanguage can be equal. Renaming a
	/// field changes its key.
	/// </summary>
	public static readonly HiddenText ArrayNumberDoesNotMatchTheArrayEnder = new HiddenText(nameof(ArrayNumberDoesNotMatchTheArrayEnder));
	public static readonly HiddenText ArrayNumberIsGreaterThanTheNumberOfArrayEnder = new HiddenText(nameof(ArrayNumberIsGreaterThanTheNumberOfArrayEnder));
	/// <summary>
	/// No field in this file reads another, so these lines can be reordered without changing any
	/// value. The Engine part does not have this freedom, because there StartPosMessage and
	/// EndPosMessage read XYZMessage.
	/// </summary>
	public static readonly HiddenText ArrayRangesOverlap = new HiddenText(nameof(ArrayRangesOverlap));
	public static readonly HiddenText CommandCommand = new HiddenText(nameof(CommandCommand));
	public static readonly HiddenText DMC1225 = new HiddenText(nameof(DMC1225));
	public static readonly HiddenText DMC1236 = new HiddenText(nameof(DMC1236));
	public static readonly HiddenText DMC1252 = new HiddenText(nameof(DMC1252));
	public static readonly HiddenText DeF1 = new HiddenText(nameof(DeF1));
	public static readonly HiddenText DeF152 = new HiddenText(nameof(DeF152));
	public static readonly HiddenText DispensingKuka = new HiddenText(nameof(DispensingKuka));
	public static readonly HiddenText EXT3AutoExtNameArrayArray1IntBaseTransCapCAPIntEmploymentBool = new HiddenText(nameof(EXT3AutoExtNameArrayArray1IntBaseTransCapCAPIntEmploymentBool));
	public static readonly HiddenText EndDelay = new HiddenText(nameof(EndDelay));
	public static readonly HiddenText FirstMove = new HiddenText(nameof(FirstMove));
	public static readonly HiddenText HasBeenRegistered = new HiddenText(nameof(HasBeenRegistered));
	public static readonly HiddenText HasBeenRegistered35876 = new HiddenText(nameof(HasBeenRegistered35876));
	public static readonly HiddenText INCLUDERobotKR5ARC22DIS_24 = new HiddenText(nameof(INCLUDERobotKR5ARC22DIS_24));
	public static readonly HiddenText INCLUDERobotKR5ARC2DIS_Customer_team = new HiddenText(nameof(INCLUDERobotKR5ARC2DIS_Customer_team));
	public static readonly HiddenText InitVelocityFormat = new HiddenText(nameof(InitVelocityFormat));
	public static readonly HiddenText JogMove = new HiddenText(nameof(JogMove));
	public static readonly HiddenText LastEndDelay = new HiddenText(nameof(LastEndDelay));
	public static readonly HiddenText Move = new HiddenText(nameof(Move));
	public static readonly HiddenText MoveOffset = new HiddenText(nameof(MoveOffset));
	public static readonly HiddenText MoveSelectFormat = new HiddenText(nameof(MoveSelectFormat));
	public static readonly HiddenText Num1Command = new HiddenText(nameof(Num1Command));
	public static readonly HiddenText OFFSET31030Mm31055Mm = new HiddenText(nameof(OFFSET31030Mm31055Mm));
	public static readonly HiddenText OFFSETDelayTimeDelay100Ms200Ms50Sec200Ms50SecDelayTime31316Ms = new HiddenText(nameof(OFFSETDelayTimeDelay100Ms200Ms50Sec200Ms50SecDelayTime31316Ms));
	public static readonly HiddenText OverlapMethod = new HiddenText(nameof(OverlapMethod));
	public static readonly HiddenText PTP = new HiddenText(nameof(PTP));
	public static readonly HiddenText RegisterNumber = new HiddenText(nameof(RegisterNumber));
	public static readonly HiddenText Save = new HiddenText(nameof(Save));
	public static readonly HiddenText SaveFigureComput23104023280El40Row = new HiddenText(nameof(SaveFigureComput23104023280El40Row));
	public static readonly HiddenText SecondMove = new HiddenText(nameof(SecondMove));
	public static readonly HiddenText SendBackCmdComput2336 = new HiddenText(nameof(SendBackCmdComput2336));
	public static readonly HiddenText SetDelayDelayAfterWritingDelayTime = new HiddenText(nameof(SetDelayDelayAfterWritingDelayTime));
	public static readonly HiddenText SetDelayTimeAfterOpeningTheRearOpen = new HiddenText(nameof(SetDelayTimeAfterOpeningTheRearOpen));
	public static readonly HiddenText SetDelayTimeBeforeClosingTheBackDoorBefore = new HiddenText(nameof(SetDelayTimeBeforeClosingTheBackDoorBefore));
	public static readonly HiddenText SetDelayTimeEndDelayEnd50Sec50Sec = new HiddenText(nameof(SetDelayTimeEndDelayEnd50Sec50Sec));
	public static readonly HiddenText SetMoveABackupDistanceMBMoveSetMoveTheValueIStrEMoveSeletData = new HiddenText(nameof(SetMoveABackupDistanceMBMoveSetMoveTheValueIStrEMoveSeletData));
	public static readonly HiddenText SetValidationTimeTypeOfMultiplierMlt10002 = new HiddenText(nameof(SetValidationTimeTypeOfMultiplierMlt10002));
	public static readonly HiddenText SetValveOpeningModePgoComputbtn21040Not30262 = new HiddenText(nameof(SetValveOpeningModePgoComputbtn21040Not30262));
	public static readonly HiddenText Speed = new HiddenText(nameof(Speed));
	public static readonly HiddenText TheArrayNumberRegisteredInTheOperationIsIncorrect = new HiddenText(nameof(TheArrayNumberRegisteredInTheOperationIsIncorrect));
	public static readonly HiddenText XzTask1122839Xz = new HiddenText(nameof(XzTask1122839Xz));
	public static readonly HiddenText a56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt = new HiddenText(nameof(a56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt56HXu8dCyzrLiteratureTiveCapASyncloyDefaCyInt));
}
